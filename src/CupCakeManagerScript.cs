/*
 * Runs a repeating fill cycle that produces up to three ready shake objects. StartShakesFilling
 * starts the ShakeTimer coroutine only when no cycle is running and the PlayerPrefs value under
 * prefkey is at least ShakesCount. The coroutine pops the filling bar in and raises fill_Image
 * while GameManagerScript.timerPopupBarRun is true. It then hides the bar, activates the first
 * inactive object among shake1 to shake3, and calls StartShakesFilling again so cycles chain.
 * ShakeTimerStart is the shared flag that keeps two cycles from overlapping.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CupCakeManagerScript : MonoBehaviour
{
    public Image fill_Image;

    public GameObject FillingParent;
    /// <summary>
    /// Seconds waited between fill steps, set in Start from totalCookingTime.
    /// </summary>
    public float fillAmountRateCooking;

    public int ShakesCount = 0;
    public GameObject shake1;

    public GameObject shake2;

    public GameObject shake3;

    public bool ShakeTimerStart;

    public string prefkey;
    public float totalCookingTime = 7;
    public float increaseRateCooking = 0.01f;


    // Use this for initialization
    void Start()
    {
        // With totalCookingTime 7 each step waits 0.07 s; with increaseRateCooking 0.01 the bar
        // needs 100 running steps, so about 7 s, plus any time spent paused.
        fillAmountRateCooking = totalCookingTime / 100;
    }

    public void StartShakesFilling()
    {
        // With a stored value of 1, a cycle may start while ShakesCount is 0 or 1, and none starts
        // once it reaches 2.
        if (!ShakeTimerStart && PlayerPrefs.GetInt(prefkey) >= ShakesCount)
        {
            ShakeTimerStart = true;
            StartCoroutine("ShakeTimer");
        }
    }

    IEnumerator ShakeTimer()
    {
        float value = 0;
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        // The wait happens on every pass, but value only advances while timerPopupBarRun is true,
        // so a pause stretches the cycle without losing progress.
        while (value < 1)
        {
            yield return new WaitForSeconds(fillAmountRateCooking);
            if (GameManagerScript.timerPopupBarRun)
            {
                value += increaseRateCooking;
                fill_Image.fillAmount = value;
            }
        }

        // The bar is reset before it shrinks, so it starts empty when the next cycle pops it in.
        fill_Image.fillAmount = 0;
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        ShakeTimerStart = false;

        // When all three objects are already active, nothing is added and ShakesCount is
        // unchanged, but the restart below still runs.
        if (shake1.activeInHierarchy == false)
        {
            shake1.SetActive(true);
            ShakesCount++;
            shake1.GetComponent<CupCakeGPScript>().shakeReadyForServe = true;
            StartCoroutine(shakesReadyAnim(shake1));
        }
        else if (shake2.activeInHierarchy == false)
        {
            shake2.SetActive(true);
            ShakesCount++;
            shake2.GetComponent<CupCakeGPScript>().shakeReadyForServe = true;
            StartCoroutine(shakesReadyAnim(shake2));
        }
        else if (shake3.activeInHierarchy == false)
        {
            shake3.SetActive(true);
            ShakesCount++;
            shake3.GetComponent<CupCakeGPScript>().shakeReadyForServe = true;
            StartCoroutine(shakesReadyAnim(shake3));
        }

        // ShakeTimerStart was cleared above, so this call can chain the next cycle at once if the
        // PlayerPrefs gate still allows it.
        StartShakesFilling();
    }

    IEnumerator shakesReadyAnim(GameObject obj)
    {
        obj.transform.localScale = Vector3.zero;
        // Drops the object 0.1 below its position; the MoveTo below reads y after this shift, so
        // it slides back to the starting height.
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - 0.1f, 0);
        yield return new WaitForSeconds(0f);

        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(obj, iTween.Hash("y", obj.transform.localPosition.y + 0.1f, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }
}
