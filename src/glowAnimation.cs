/*
 * Makes glowImg blink for as long as the coroutine runs: after a 0.1 s delay it switches on and
 * off every 0.3 s, a 0.6 s cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class glowAnimation : MonoBehaviour
{
    public Image glowImg;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(glowAnimRunning());
    }

    IEnumerator glowAnimRunning()
    {

        yield return new WaitForSeconds(0.1f);
        // The loop ends only when the object is disabled or destroyed, which stops its coroutines.
        while (true)
        {
            glowImg.enabled = true;
            yield return new WaitForSeconds(0.3f);
            glowImg.enabled = false;
            yield return new WaitForSeconds(0.3f);
        }
    }
}
