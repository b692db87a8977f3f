/*
 * Controls one patty on a stove, from raw to cooked to burnt. Start picks the patty sprite and
 * stove speed from saved levels, then delayCooking shows the timer bar and runs cookingTimer. When
 * cooking finishes, the patty is marked cooked. Unless the static burn-proofer flag is on,
 * BurningTimer then starts its own countdown to isBurn. Clicking a cooked patty hands it to the
 * parent ItemManagerScript to place on a bun. Clicking a burnt one arms a double-tap that discards
 * it and frees its stove slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemCookedScript : MonoBehaviour
{
    public ItemManagerScript _ItemManager;
    public GameManagerScript _gameManager;
    public bool isCooked = false;
    public bool isBurn = false;
    public float totalCookingTime = 5;
    public float increaseRateCooking = 0.01f;
    public float fillAmountRateCooking;
    public float totalBurningTime = 20;
    public float increaseRateBurning = 0.01f;
    public float fillAmountRateBurning;
    public UnityEngine.UI.Image fill_Image;
    public UnityEngine.UI.Image FillingParent;
    /// <summary>
    /// The cooked and burnt sprite arrays are indexed by the saved patty level itself, while
    /// pattySprites uses level minus one.
    /// </summary>
    public Sprite[] BurningSprites;
    public Sprite[] CookedSprties;
    public Sprite[] pattySprites;
    public Sprite burningBar;
    IEnumerator cookingCoroutine;
    IEnumerator burningCoroutine;

    /// <summary>
    /// Patty type passed on to readyBunCheck and from there to the bun's setBurgerType.
    /// </summary>
    public int item_num;
    /// <summary>
    /// Stove slot index assigned by ItemManagerScript.pattyInstantiate; a discard clears that slot.
    /// </summary>
    public int PositionNum;
    public GameObject cookingParticles, burningParticles;

    /// <summary>
    /// Double-tap state: tapping marks an open window of tapTime seconds after the first press, and
    /// LastTap records when that press happened.
    /// </summary>
    public bool tapping = false;
    public float tapTime = 0.3f;
    public float LastTap;
    public bool isClicked = false;

    /// <summary>
    /// Set false while the bubble animation plays, so repeated clicks do nothing until it
    /// completes.
    /// </summary>
    public bool isCheck = true;


    public string prefKeyPatty, prefKeyStoves;
    public int arrayIndex;
    void Start()
    {
        _ItemManager = GetComponentInParent<ItemManagerScript>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        if (PlayerPrefs.GetInt(prefKeyPatty) == 1)
        {
            GetComponent<SpriteRenderer>().sprite = pattySprites[0];
        }
        else if (PlayerPrefs.GetInt(prefKeyPatty) == 2)
        {
            GetComponent<SpriteRenderer>().sprite = pattySprites[1];
        }
        // Stove level 1 cooks in 5 s and level 2 in 3 s; other values keep the inspector setting.
        if (PlayerPrefs.GetInt(prefKeyStoves) == 1)
        {
            totalCookingTime = 5f;
        }
        else if (PlayerPrefs.GetInt(prefKeyStoves) == 2)
        {
            totalCookingTime = 3f;
        }
        fillAmountRateCooking = totalCookingTime / 100f;
        fillAmountRateBurning = totalBurningTime / 100f;
        StartCoroutine(delayCooking());
    }
    IEnumerator delayCooking()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }
    // Update is called once per frame
    void Update()
    {
        // Acts only on a burnt patty that was clicked. The first press opens a tapTime window. A
        // second press within it, e.g. 0.2 s later with tapTime 0.3, plays the dustbin animation,
        // releases the manager's slot and count, and destroys the patty.
        if (Input.GetMouseButtonDown(0))
        {
            if (isBurn && isClicked)
            {
                if (tapping == false)
                {
                    tapping = true;
                    LastTap = Time.time;
                    StartCoroutine(SingleTap());
                }
                else if (Time.time - LastTap < tapTime)
                {
                    Debug.Log("DoubleTap");
                    _gameManager.dustBinAnim(this.transform.position);
                    isClicked = false;
                    _ItemManager.itemCount--;
                    _ItemManager.itemSlotBool[PositionNum] = false;
                    Destroy(this.gameObject);
                    tapping = false;
                }
            }
        }
    }
    /// <summary>
    /// If no second press arrived before tapTime ran out, the tap is treated as single and the
    /// patty goes back to needing a new click.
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
        float t = 0f;
        // Progress only advances while GameManagerScript.timerPopupBarRun is true; with
        // totalCookingTime 5, the bar fills after 5 unpaused seconds.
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
        // The same bar is reused for the burn countdown, so its sprite changes before it is shown
        // again.
        fill_Image.sprite = burningBar;
        isCooked = true;
        GetComponent<SpriteRenderer>().sprite = CookedSprties[PlayerPrefs.GetInt(prefKeyPatty)];

        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        // With the burn-proofer on, no burn countdown starts and the first child is hidden, so the
        // patty stays cooked.
        if (!SelectionScript.burnProoferBool)
        {
            burningCoroutine = BurningTimer();
            StartCoroutine(burningCoroutine);
        }
        else {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        StopCoroutine(cookingCoroutine);
    }
    /// <summary>
    /// Counts up to totalBurningTime; with the default 20 s, the bar starts a ping-pong pulse at t
    /// 0.9, which is 18 s in, as a warning.
    /// </summary>
    IEnumerator BurningTimer()
    {
        bool burningNear = false;
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));        
        yield return new WaitForSeconds(0.1f);
        float t = 0f;
        while (t < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                t += Time.deltaTime * (1f / totalBurningTime);
                fill_Image.fillAmount = t;
                if (t >= 0.9f && !burningNear)
                {
                    burningNear = true;
                    iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.easeInBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
                }
            }
            yield return 0;
        }
        // Stops the pulse before shrinking the bar, so the looping tween does not fight the
        // shrink.
        iTween.Stop(FillingParent.gameObject);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        cookingParticles.SetActive(false);
        burningParticles.SetActive(true);
        isBurn = true;
        GetComponent<SpriteRenderer>().sprite = BurningSprites[PlayerPrefs.GetInt(prefKeyPatty)];
        // A DontBurn value of -1 skips the level-failed call; any other value reports the burn
        // position to the game manager.
        if (GameManagerScript.DontBurn != -1)
        {
            _gameManager.BurnFoodLevelFailed(transform.position);
        }
        StopCoroutine(burningCoroutine);
        Destroy(transform.GetChild(0).gameObject);
    }
    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            // A cooked, unburnt patty is offered to a bun. An uncooked or burnt one only plays the
            // bubble and sets isClicked, and Update acts on that only when the patty is burnt.
            if (isCheck)
            {
                if (isCooked && !isBurn)
                {
                    _ItemManager.readyBunCheck(this.gameObject, item_num);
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
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        isCheck = true;
    }
}
