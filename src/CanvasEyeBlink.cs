/*
 * Makes the attached UI Image blink forever: two seconds after Start, each cycle flashes it on for
 * 0.1 s once or twice, then pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanvasEyeBlink : MonoBehaviour
{
    private Image ImgOfThis;
    private int ran;
    private int animExecution;

    void Start()
    {
        ImgOfThis = GetComponent<Image>();
        StartCoroutine(EyeBlinkE());
    }

    private IEnumerator EyeBlinkE()
    {
        yield return new WaitForSeconds(2);
        while (true)
        {
			// Integer Random.Range excludes its upper bound, so both draws give 1 or 2.
			ran = Random.Range (1, 3);
			animExecution = Random.Range (1, 3);

			for (int j = 0; j < animExecution; j++) {
				ImgOfThis.enabled = true;
				yield return new WaitForSeconds (.1f);
				ImgOfThis.enabled = false;
				yield return new WaitForSeconds (.1f);
			}

			yield return new WaitForSeconds (ran);
        }
    }
}
