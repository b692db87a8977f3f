/*
 * Blinks a sprite by briefly enabling its renderer, starting after two seconds and repeating
 * forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpriteRendererEyeBlink : MonoBehaviour
{
    SpriteRenderer srOfThis;
    int ran;
    int animExecution;
    // Start is called before the first frame update
    void Start()
    {
        srOfThis = GetComponent<SpriteRenderer>();
        StartCoroutine(EyeBlinkE());
    }

    IEnumerator EyeBlinkE()
    {
        yield return new WaitForSeconds(2f);
        while (true)
        {
            // Random.Range with integers excludes the maximum, so the pause lasts 1 to 3 seconds
            // and each round flashes once or twice, 0.1 s per flash.
            ran = Random.Range(1, 4);
            animExecution = Random.Range(1, 3);
            for (int i = 0; i < (animExecution); i++)
            {
                srOfThis.enabled = true;
                yield return new WaitForSeconds(0.1f);
                srOfThis.enabled = false;
            }
            yield return new WaitForSeconds(ran);
        }
    }

}
