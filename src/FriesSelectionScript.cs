/*
 * Runs a fryer that cooks one batch at a time into up to three output slots (FriesReady1–3). A
 * click picks the first inactive slot and marks it with its friescookingBool flag. It then pops in
 * the timer bar and starts friesCooking, which hands off to cookingTimer. When the timer
 * completes, the flag that was set chooses which slot is shown and marked ready to serve.
 * friesCookingStart is then cleared so another batch can begin. The saved upgrade level under
 * prefkey sets the cooking time, indexes the sprite arrays, and caps the number of batches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriesSelectionScript : MonoBehaviour
{
    public GameManagerScript _gameManager;
    public float totalCookingTime = 5;
    public float increaseRateCooking = 0.01f;
    public float fillAmountRateCooking;
    public Image fill_Image;
    public Image FillingParent;
    IEnumerator cookingCoroutine;

    public string prefkey;

    public Sprite[] friesMachineSimple;
    public Sprite[] friesMachineWithFries;

    public GameObject FriesReady1, FriesReady2, FriesReady3;
    public GameObject FriesCooking;

    public GameObject FriesMachine;

    public GameObject TimerCanvas;

    public bool friescookingBool1 = false;
    public bool friescookingBool2 = false;
    public bool friescookingBool3 = false;
    public bool friesCookingStart = false;

    /// <summary>
    /// Counts batches started; this file only ever raises it, and the click handler allows a start
    /// only while the saved level is at least this value.
    /// </summary>
    public int friesCount;

    public bool isGarlicBread;
    // Start is called before the first frame update
    void Start()
    {
        // Level 1 cooks in 5 s and level 2 in 3 s; any other level keeps the inspector value. The
        // sprite arrays are indexed directly by level, so they need an entry at index 1 and 2.
        if (PlayerPrefs.GetInt(prefkey) == 1)
        {
            totalCookingTime = 5f;
            this.GetComponent<SpriteRenderer>().sprite = friesMachineSimple[1];
        }
        else if (PlayerPrefs.GetInt(prefkey) == 2)
        {
            totalCookingTime = 3f;
            this.GetComponent<SpriteRenderer>().sprite = friesMachineSimple[2];
        }       
        fillAmountRateCooking = totalCookingTime / 100f;
    }
    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            // friesCookingStart blocks a second batch while one is running. Comparing the level to
            // friesCount caps the total: at level 2, starts are allowed while friesCount is 0, 1
            // or 2, which gives three batches.
            if (!friesCookingStart && PlayerPrefs.GetInt(prefkey) >= friesCount) {
                // Slots are tried in order 1, 2, 3, and only one of the three flags is set per
                // batch. This lets cookingTimer's else-if chain later reveal the same slot.
                if (!FriesReady1.activeInHierarchy)
                {
                    friesCount++;
                    friesCookingStart = true;
                    friescookingBool1 = true;
                    StartCoroutine(friesCooking());
                    TimerCanvas.SetActive(true);
                    GetComponent<SpriteRenderer>().sprite = friesMachineWithFries[PlayerPrefs.GetInt(prefkey)];
                    if (isGarlicBread)
                    {
                        FriesCooking.SetActive(true);
                    }
                }
                else if (!FriesReady2.activeInHierarchy)
                {
                    friesCookingStart = true;
                    friesCount++;
                    friescookingBool2 = true;
                    StartCoroutine(friesCooking());
                    TimerCanvas.SetActive(true);
                    GetComponent<SpriteRenderer>().sprite = friesMachineWithFries[PlayerPrefs.GetInt(prefkey)];
                    if (isGarlicBread)
                    {
                        FriesCooking.SetActive(true);
                    }
                }
                else if (!FriesReady3.activeInHierarchy)
                {
                    friesCookingStart = true;
                    friesCount++;
                    friescookingBool3 = true;
                    StartCoroutine(friesCooking());
                    TimerCanvas.SetActive(true);
                    if (isGarlicBread)
                    {
                        FriesCooking.SetActive(true);
                    }
                    GetComponent<SpriteRenderer>().sprite = friesMachineWithFries[PlayerPrefs.GetInt(prefkey)];
                }
            }
        }
    }
    /// <summary>
    /// Waits 0.2 s, grows the timer bar to full size with a bounce, then waits another 0.2 s before
    /// the fill begins.
    /// </summary>
    IEnumerator friesCooking()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }
    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.1f);
        float t = 0f;
        // The fill only advances while the game's static timerPopupBarRun is true, so pausing
        // freezes the bar. With totalCookingTime 3, t rises by one third per unpaused second and
        // finishes after 3 s.
        while (t < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                t += Time.deltaTime * (1f / totalCookingTime);
                fill_Image.fillAmount = t;
            }
            yield return 0;
        }
        fill_Image.fillAmount = 0f;
        // Restores the empty-machine sprite, shrinks the bar away, and hides the timer canvas once
        // the shrink has had 0.2 s.
        GetComponent<SpriteRenderer>().sprite = friesMachineSimple[PlayerPrefs.GetInt(prefkey)];
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        TimerCanvas.SetActive(false);
        StartCoroutine("FriesMakingFinishedAnim");
        // Only the flag set when this batch started is true, so exactly one slot is revealed and
        // flagged friesReadyForServe; its flag is cleared so the slot can be reused.
        if (friescookingBool1)
        {
            FriesReady1.GetComponent<FriesItemScript>().friesReadyForServe = true;
            FriesReady1.SetActive(true);
            friescookingBool1 = false;
            StartCoroutine(friesReadyAnim(FriesReady1));
        }
        else if (friescookingBool2)
        {
            FriesReady2.GetComponent<FriesItemScript>().friesReadyForServe = true;
            FriesReady2.SetActive(true);
            friescookingBool2 = false;
            StartCoroutine(friesReadyAnim(FriesReady2));
        }
        else if (friescookingBool3)
        {
            FriesReady3.GetComponent<FriesItemScript>().friesReadyForServe = true;
            FriesReady3.SetActive(true);
            friescookingBool3 = false;
            StartCoroutine(friesReadyAnim(FriesReady3));
        }
        FriesCooking.SetActive(false);
        // Clearing this lets the next click start another batch.
        friesCookingStart = false;
        StopCoroutine(cookingCoroutine);
    }
    IEnumerator FriesMakingFinishedAnim()
    {
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Pop-in effect: the object starts at zero scale, 0.1 below its place. It then scales to full
    /// size and rises back. The target y is read after the drop, so it ends at its original height.
    /// </summary>
    IEnumerator friesReadyAnim(GameObject obj)
    {
        obj.transform.localScale = Vector3.zero;
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - 0.1f, 0f);
        yield return new WaitForSeconds(0f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(obj, iTween.Hash("y", obj.transform.localPosition.y + 0.1f, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

    }
}
