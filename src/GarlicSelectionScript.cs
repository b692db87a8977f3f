/*
 * Cooks garlic bread into up to three ready slots, one slot at a time. A click picks the first
 * slot whose ready object is inactive, sets that slot's cooking flag and shows a timer popup.
 * garlicCooking pops the popup open and hands off to cookingTimer, which fills the bar and then
 * swaps the flagged slot from its cooking object to its ready object. garlicCookingStart blocks
 * new clicks until that swap, so at most one slot flag is true at a time. garlicCount is shared
 * with GarlicItemScript, which decrements it on each serve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GarlicSelectionScript : MonoBehaviour
{

    public GameManagerScript _gameManager;
    public float fillAmountRateCooking;
    public Image fill_Image;
    public Image FillingParent;
    private IEnumerator cookingCoroutine;
    public string prefkey;
    public GameObject garlicReady1, garlicReady2, garlicReady3;
    public GameObject TimerCanvas;

    public bool garlicCookingBool1, garlicCookingBool2, garlicCookingBool3, garlicCookingStart;
    public int garlicCount;
    public bool isGarlicBread;

    public GameObject garlicCooking1;
    public GameObject garlicCooking2;
    public GameObject garlicCooking3;

    public float totalCookingTime = 5f;
    public float increaseRateCooking = 0.01f;

    void Start()
    {
        // The upgrade tier comes from PlayerPrefs: tier 1 keeps 5 seconds and tier 2 shortens
        // cooking to 3 seconds. Any other tier leaves the field's serialized value.
        if (PlayerPrefs.GetInt(prefkey) == 1)
        {
            totalCookingTime = 5f;
        }
        else if (PlayerPrefs.GetInt(prefkey) == 2)
        {
            totalCookingTime = 3f;
        }
        fillAmountRateCooking = totalCookingTime / 100;
    }

    void OnMouseDown()
	{
        if (!_gameManager.IsPointerOverUIObject())
        {
            // The test runs before the increment, so tier L lets garlicCount reach L + 1. With
            // tier 1, counts 0 and 1 pass and a third click fails at 2. The three slot branches
            // cap it at three in any case.
            if (!garlicCookingStart && PlayerPrefs.GetInt(prefkey) >= garlicCount)
            {
                if (!garlicReady1.activeInHierarchy)
                {
                    garlicCount++;
                    garlicCookingStart = true;
                    garlicCookingBool1 = true;
                    garlicCooking1.SetActive(true);
                    StartCoroutine(garlicCooking());
                    TimerCanvas.SetActive(true);
                }
                else if(!garlicReady2.activeInHierarchy)
                {
                    garlicCookingStart = true;
                    garlicCount++;
                    garlicCooking2.SetActive(true);
                    garlicCookingBool2 = true;
                    StartCoroutine(garlicCooking());
                    TimerCanvas.SetActive(true);
                }
                else if(!garlicReady3.activeInHierarchy)
                {
                    garlicCookingStart = true;
                    garlicCount++;
                    garlicCooking3.SetActive(true);
                    garlicCookingBool3 = true;
                    StartCoroutine(garlicCooking());
                    TimerCanvas.SetActive(true);
                }
            }
        }
    }

    IEnumerator garlicCooking()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f,
            "scale", new Vector3(1, 1, 1),
            "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }

    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.1f);
        float t = 0f;
        // t grows only while the static timerPopupBarRun flag is set, so a pause freezes the bar.
        // At 3 seconds and 60 frames per second, each frame adds about 0.0056 and t reaches 1
        // after about 180 running frames.
        while (t < 1f)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                t += Time.deltaTime * (1.0f / totalCookingTime);
                fill_Image.fillAmount = t;
            }
            yield return 0;   
        }
        fill_Image.fillAmount = 0f;
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f,
            "scale", new Vector3(0, 0, 0),
            "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);

        TimerCanvas.SetActive(false);
        StartCoroutine("FriesMakingFinishedAnim");
        
        // Only one flag can be set here, because a new cook cannot start until garlicCookingStart
        // is cleared below. The item's ready flag is reset before it is shown, so it can be served
        // at once.
        if (garlicCookingBool1)
        {
            garlicReady1.GetComponent<GarlicItemScript>().garlicReadyForServe = true;
            garlicCooking1.SetActive(false);
            garlicReady1.SetActive(true);
            garlicCookingBool1 = false;
            StartCoroutine(friesReadyAnim(garlicReady1));
        }
        else if (garlicCookingBool2)
        {
            garlicReady2.GetComponent<GarlicItemScript>().garlicReadyForServe = true;
            garlicCooking2.SetActive(false);
            garlicReady2.SetActive(true);
            garlicCookingBool2 = false;
            StartCoroutine(friesReadyAnim(garlicReady2));
        }
        else if (garlicCookingBool3)
        {
            garlicReady3.GetComponent<GarlicItemScript>().garlicReadyForServe = true;
            garlicCooking3.SetActive(false);
            garlicReady3.SetActive(true);
            garlicCookingBool3 = false;
            StartCoroutine(friesReadyAnim(garlicReady3));
        }
        // Clearing this flag reopens OnMouseDown so the next free slot can start cooking.
        garlicCookingStart = false;
        StopCoroutine(cookingCoroutine);
    }

    IEnumerator  FriesMakingFinishedAnim()
    {
        yield return new WaitForSeconds(0.0f);
    }

    IEnumerator friesReadyAnim(GameObject obj)
    {
        
        // The object starts at zero scale and 0.1 lower, then tweens back, so it ends at its
        // original height with z forced to 0. The MoveTo target is read after the drop.
        obj.transform.localScale = new Vector3(0f, 0f, 0f);
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - 0.1f, 0);
        yield return new WaitForSeconds(0.0f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f,
        "scale", new Vector3(1f, 1f, 1f),
        "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(obj.gameObject, iTween.Hash("y", obj.transform.localPosition.y + 0.1f,
            "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }
}
