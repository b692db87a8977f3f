/*
 * Runs one donut on a stove slot: it cooks on a fill bar, may then burn, and can be served or
 * thrown away by the player. Start sets the timings, and delayCooking pops the bar in and starts
 * cookingTimer. When cooking ends, cookingTimer either starts BurningTimer or hides child 0, and
 * the tutorial path takes its own branch. Clicks in OnMouseDown and taps in Update share the
 * isCooked, isBurn, isClicked, isCheck and tapping flags. Serving or discarding the donut changes
 * the counters on the parent DonutManagerScript.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DonutCookedScript : MonoBehaviour
{
    public DonutManagerScript _donutManager;
    public GameManagerScript _gameManager;

    public float totalCookingTime = 5;
    public float increaseRateCooking = 0.01f;
    public float totalBurningTime = 20;
    public float increaseRateBurning = 0.01f;
    public bool isCooked;
    public bool isBurn;

    public float fillAmountRateCooking;
    public float fillAmountRateBurning;

    public Image fill_Image;
    public Image FillingParent;
    public Sprite BurningSprite;
    public Sprite CookedSprtie;
    public Sprite burningBar;

    IEnumerator cookingCoroutine;
    IEnumerator burningCoroutine;

    public int recipe_num;

    public int PositionNum;
    public GameObject cookingParticles;
    public GameObject burningParticles;

    public bool tapping;
    public float tapTime = 0.3f;
    public float LastTap;
    public bool isClicked;
    public bool isCheck = true;

    public string prefKeyStoves;
    public string PrefKeyServing;

    public int arrayIndex;

    TutorialScript _tutorialScript;
    void Start()
    {
        _donutManager = GetComponentInParent<DonutManagerScript>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        _tutorialScript = FindObjectOfType<TutorialScript>();


        // When the stoves pref is 4, cooking time drops from the default 5 seconds to 2.
        if (PlayerPrefs.GetInt(prefKeyStoves) == 4)
        {
            totalCookingTime = 2;
        }

        fillAmountRateCooking = totalCookingTime / 100;
        // This value is the wait between burn steps in BurningTimer. For example, 20 / 100 gives
        // 0.2 s per step, and 100 steps of 0.01 take about 20 s.
        fillAmountRateBurning = totalBurningTime / 100;

        StartCoroutine(delayCooking());
    }

    IEnumerator delayCooking()
    {
        yield return new WaitForSeconds(0.2f);

        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));

        yield return new WaitForSeconds(0.2f);

        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }

    void Update()
    {
        // A double tap only acts on a burnt donut that has been armed with isClicked, either by
        // OnMouseDown or by the tutorial burn step.
        if (Input.GetMouseButtonDown(0) && isBurn && isClicked)
        {
            Debug.Log("isclicked count == ");
            // The first tap opens a tapTime window through SingleTap. A second tap inside that
            // window (0.3 s by default) throws the donut away.
            if (!tapping)
            {
                tapping = true;
                LastTap = Time.time;
                StartCoroutine(SingleTap());
            }
            else if (Time.time - LastTap < tapTime)
            {
                Debug.Log("DoubleTap");

                _gameManager.dustBinAnim(transform.position);

                if (PlayerPrefs.GetInt("TutorialDone") == 0)
                {
                    _tutorialScript.ParentDisable();
                }

                isClicked = false;

                // Frees the slot at PositionNum so the manager can reuse it.
                _donutManager.donutCount--;
                _donutManager.donutSlotBool[PositionNum] = false;

                Destroy(gameObject);
                // This line still runs, because Destroy takes effect only at the end of the frame.
                tapping = false;
            }
        }
    }

    /// <summary>
    /// If no second tap came, the tap state is reset. Outside the tutorial isClicked is also
    /// cleared, so the donut must be clicked again before a double tap works.
    /// </summary>
    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            Debug.Log("SingleTap");
            tapping = false;

            if (PlayerPrefs.GetInt("TutorialDone") == 1)
            {
                isClicked = false;
            }
        }

    }


    /// <summary>
    /// Progress only advances while timerPopupBarRun is true, so a pause freezes the bar. With 5 s
    /// at 60 fps, t gains about 0.0033 per frame, which is roughly 300 frames.
    /// </summary>
    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.12f);

        float t = 0;

        while (t < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                t += Time.deltaTime * (1 / totalCookingTime);
                fill_Image.fillAmount = t;
            }


            yield return null;
        }

        // Empties the bar and switches it to the burn sprite, ready for BurningTimer.
        fill_Image.fillAmount = 0;
        fill_Image.sprite = burningBar;
        cookingParticles.SetActive(true);
        isCooked = true;
        GetComponent<SpriteRenderer>().sprite = CookedSprtie;

        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));

        // Outside the tutorial, burning starts unless burnProoferBool is set, in which case child
        // 0 is deactivated instead.
        if (PlayerPrefs.GetInt("TutorialDone") == 1)
        {
            if (!SelectionScript.burnProoferBool)
            {
                burningCoroutine = BurningTimer();
                StartCoroutine(burningCoroutine);
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            // In the tutorial, burning only starts at step 8. Its per-step wait is 0.03 s, so 100
            // steps take about 3 s.
            if (_tutorialScript.tutorialCount == 8)
            {
                fillAmountRateBurning = 0.03f;

                burningCoroutine = BurningTimer();
                StartCoroutine(burningCoroutine);
            }
        }
       
        StopCoroutine(cookingCoroutine);



    }

    IEnumerator BurningTimer()
    {
        float value = 0f;
        bool burningNear = false;

        yield return new WaitForSeconds(0.2f);

        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);

        // Each step waits fillAmountRateBurning seconds and then adds increaseRateBurning. The
        // wait still passes while the game is paused, but value only rises while timerPopupBarRun
        // is true.
        while (value < 1f)
        {
            yield return new WaitForSeconds(fillAmountRateBurning);

            if (GameManagerScript.timerPopupBarRun)
            {
                value += increaseRateBurning;
                fill_Image.fillAmount = value;

                // At 90% the bar starts a looping pulse. burningNear makes sure it starts only
                // once.
                if (value >= 0.9f && !burningNear)
                {
                    burningNear = true;
                    iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
                }
            }


        }

        // Stops the looping pulse so the shrink tween can take over.
        iTween.Stop(FillingParent.gameObject);

        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));

        cookingParticles.SetActive(false);
        burningParticles.SetActive(true);
        isBurn = true;
        GetComponent<SpriteRenderer>().sprite = BurningSprite;


        // Unless DontBurn is -1, a burnt donut reports a level failure.
        if (GameManagerScript.DontBurn != -1)
        {
            _gameManager.BurnFoodLevelFailed(transform.position);
        }


        // At tutorial step 8 the burn arms isClicked directly, so a double tap discards the donut
        // without a first click.
        if (PlayerPrefs.GetInt("TutorialDone") == 0 && _tutorialScript.tutorialCount == 8)
        {
            _tutorialScript.burnPopupEnable();
            isClicked = true;
        }


        // The delay lets the 0.2 s shrink tween finish before child 0 is removed.
        Destroy(transform.GetChild(0).gameObject, 0.2f);
        StopCoroutine(burningCoroutine);


    }

    private void OnMouseDown()
    {


        // Clicks over UI are ignored. isCheck blocks clicks while the bubble animation runs and
        // after the donut has been served.
        if (!_gameManager.IsPointerOverUIObject() && isCheck)
        {
            if (PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                if (isCooked && !isBurn)
                {
                    // The tutorial serve needs step 3 and fewer than 3 ready donuts. For example,
                    // a serving pref of 1 with 2 ready passes, because 1 + 1 >= 2.
                    if (_tutorialScript.tutorialCount == 3 && _donutManager.readyDonutCount < 3 && PlayerPrefs.GetInt(PrefKeyServing) + 1 >= _donutManager.readyDonutCount)
                    {
                        isCheck = false;
                        _tutorialScript.ParentDisable();

                        _donutManager.readyDonutInstantiate(PositionNum, recipe_num);
                        Destroy(gameObject);
                    }

                }
            }
            else
            {
                if (isCooked && !isBurn)
                {
                    // Normal play caps ready donuts at 4. A serving pref of 0 allows serving only
                    // while readyDonutCount is at most 1.
                    if (_donutManager.readyDonutCount < 4 && PlayerPrefs.GetInt(PrefKeyServing) + 1 >= _donutManager.readyDonutCount)
                    {
                        isCheck = false;
                        _donutManager.readyDonutInstantiate(PositionNum, recipe_num);
                        Destroy(gameObject);
                    }

                }
                else
                {
                    // Clicking a raw or burnt donut arms the double tap and plays a bubble effect.
                    isClicked = true;
                    isCheck = false;
                    StartCoroutine(bubbleAnim(gameObject));
                }
            }

        }
    }


    /// <summary>
    /// Grows the object and shrinks it back after 0.1 s, then re-enables clicks without waiting for
    /// the second tween.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

        isCheck = true;

    }

}
