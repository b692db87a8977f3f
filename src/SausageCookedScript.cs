/*
 * Cooks one sausage on a stove slot, then lets it burn. Start reads the sausage type and stove
 * level from PlayerPrefs to pick the sprite and cooking time, then delayCooking pops in the
 * progress bar and runs cookingTimer, which hands over to BurningTimer unless the burn proofer is
 * on. Both timers advance only while GameManagerScript.timerPopupBarRun is set. A click on a
 * cooked sausage goes to SausageManagerScript.readyBunCheck; a burnt one must be double-tapped to
 * discard it and free its slot.
 */
using UnityEngine;
using System.Collections;

public class SausageCookedScript : MonoBehaviour
{
    public SausageManagerScript _sausageManager;
    public GameManagerScript _gameManager;

    public bool isCooked;
    public bool isBurn;
    public float fillAmountRateCooking;
    public float fillAmountRateBurning;
    /// <summary>
    /// Seconds of running time to cook; Start lowers it to 5 or 3 for stove levels 1 and 2.
    /// </summary>
    public float totalCookingTime = 7;
    public float increaseRateCooking = 0.01f;
    public float totalBurningTime = 40;
    public float increaseRateBurning = 0.01f;
    public UnityEngine.UI.Image fill_Image;
    public UnityEngine.UI.Image FillingParent;

    public Sprite[] BurningSprites;
    public Sprite[] CookedSprties;

    public Sprite[] sausageSprites;
    public Sprite burningBar;

    IEnumerator cookingCoroutine;
    IEnumerator burningCoroutine;

    public int recipe_num;

    public int PositionNum;

    public GameObject cookingParticles, burningParticles;

    public float tapTime = 0.3f;
    public bool tapping;
    public float LastTap;
    public bool isClicked;

    /// <summary>
    /// Cleared during the 0.1 s click pulse so OnMouseDown ignores clicks until the pulse finishes.
    /// </summary>
    public bool isCheck = true;
    public string prefKeySausage;
    public string prefKeyStoves;
    public int arrayIndex;

    private void Start()
    {
        _sausageManager = GetComponentInParent<SausageManagerScript>();
        _gameManager = FindObjectOfType<GameManagerScript>();

        // Type 1 or 2 picks sausageSprites[0] or [1]; 0 or a missing key keeps the prefab sprite.
        // The cooked and burnt arrays are indexed by the type value itself, so they need an entry
        // at index 0 too.
        if(PlayerPrefs.GetInt(prefKeySausage) == 1)
        {
            GetComponent<SpriteRenderer>().sprite = sausageSprites[0];
        }
        else if (PlayerPrefs.GetInt(prefKeySausage) == 2)
        {
            GetComponent<SpriteRenderer>().sprite = sausageSprites[1];
        }

        if(PlayerPrefs.GetInt(prefKeyStoves) == 1)
        {
            totalCookingTime = 5;
        }
        else if(PlayerPrefs.GetInt(prefKeyStoves) == 2)
        {
            totalCookingTime = 3;
        }

        fillAmountRateCooking = totalCookingTime / 100;
        // Seconds between burn steps: the default 40 gives 0.4 s, so 100 steps of 0.01 take about
        // 40 s of running time.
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

    /// <summary>
    /// Double-tap detection for a burnt sausage that was clicked first: the next press anywhere
    /// opens a tapTime window, and a second press inside it discards the sausage.
    /// </summary>
    void Update()
    {
        
        // for burnng food
        if (Input.GetMouseButtonDown(0))
        {
            if (isBurn && isClicked)
            {
                if (!tapping)
                {
                    tapping = true;
                    LastTap = Time.time;
                    StartCoroutine(SingleTap());
                }
                else
                {
                    if ((Time.time - LastTap) < tapTime)
                    {
                        Debug.Log("DoubleTap");
                        _gameManager.dustBinAnim(transform.position);
                        isClicked = false;
                        // Frees the slot and the count so SausageSelection can add another
                        // sausage.
                        _sausageManager.sausageCount--;
                        _sausageManager.sausageSlotBool[PositionNum] = false;
                        Destroy(this.gameObject);
                        tapping = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Closes the window when no second press came, so a fresh click on the sausage is needed to
    /// try again.
    /// </summary>
    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            Debug.Log("SingleTap");
            tapping = false;
            isClicked = false;
        }
    }

    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.1f);
        cookingParticles.SetActive(true);
        float t = 0.0f;
        while (t < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                // t reaches 1 after totalCookingTime seconds of running time, e.g. 3 s on a level
                // 2 stove; frames with the flag off add nothing.
                t += Time.deltaTime * (1.0f / (totalCookingTime));
                fill_Image.fillAmount = t;
            }
            
            yield return 0;
        }
        // Resets the bar and gives it the burning sprite, ready for the burn phase.
        fill_Image.fillAmount = 0;
        fill_Image.sprite = burningBar;
        StopCoroutine(cookingCoroutine);
        isCooked = true;
        gameObject.GetComponent<SpriteRenderer>().sprite = CookedSprties[PlayerPrefs.GetInt(prefKeySausage)];
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        if (!SelectionScript.burnProoferBool)
        {
            burningCoroutine = BurningTimer();
            StartCoroutine(burningCoroutine);
        }
        else
        {
            // With the burn proofer the sausage stays cooked and its first child is hidden.
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }

    IEnumerator BurningTimer()
    {
        float value = 0;
        bool burningNear = false;
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        while (value < 1f)
        {
            // The wait runs even when the flag is off; only the step is skipped, so pauses stretch
            // the burn by whole steps.
            yield return new WaitForSeconds(fillAmountRateBurning);
            if (GameManagerScript.timerPopupBarRun)
            {
                value += increaseRateBurning;
                fill_Image.fillAmount = value;

                // At 90% the bar starts a looping pulse, once; iTween.Stop ends it when burning
                // completes.
                if (value >= 0.9f && !burningNear)
                {
                    burningNear = true;
                    iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
                }
            }
            
        }
        iTween.Stop(FillingParent.gameObject);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        cookingParticles.SetActive(false);
        burningParticles.SetActive(true);
        isBurn = true;
        GetComponent<SpriteRenderer>().sprite = BurningSprites[PlayerPrefs.GetInt(prefKeySausage)];
        // Any DontBurn other than -1 also calls BurnFoodLevelFailed with this position.
        if(GameManagerScript.DontBurn != -1)
        {
            _gameManager.BurnFoodLevelFailed(transform.position);
        }
        
        Destroy(transform.GetChild(0).gameObject);
        StopCoroutine(burningCoroutine);
    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (isCheck)
            {
                // Cooked and unburnt goes to a bun; raw or burnt only arms isClicked, which
                // Update's double tap needs once the sausage is burnt.
                if (isCooked && !isBurn)
                {
                    _sausageManager.readyBunCheck(gameObject);
                }
                else
                {
                    isClicked = true;
                    isCheck = false;
                    StartCoroutine(bubbleAnim(this.gameObject));
                }
            }
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        isCheck = true;
    }

}
