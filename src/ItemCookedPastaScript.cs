/*
 * Runs the life of one cooked pasta item on a stove slot: a fill bar counts up the cooking time,
 * then, unless burn proofing is on, a second bar counts up to burning. The stove upgrade key picks
 * the cooking time. A click on a cooked item that isn't burnt hands it to the parent
 * ItemManagerPastaScript, which puts it on a free ready pasta. A burnt item is thrown away by a
 * double tap, which frees its slot in the same manager. The flags isCooked, isBurn, isClicked,
 * tapping and isCheck tie the timers, the click handler and the per-frame tap check together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemCookedPastaScript : MonoBehaviour {
    public ItemManagerPastaScript _ItemManagerPasta;
    public GameManagerScript _gameManager;
    public bool isCooked, isBurn;
    public float totalCookingTime = 5;
    public float increaseRateCooking = 0.01f;
    public float fillAmountRateCooking;
    public float totalBurningTime = 20;
    public float increaseRateBurning = 0.01f;
    public float fillAmountRateBurning;
    public Image fill_Image;
    public Image FillingParent;
    public Sprite BurningSprites;
    public Sprite CookedSprties;
    public Sprite burningBar;
    private IEnumerator cookingCoroutine;
    private IEnumerator burningCoroutine;
    public int item_num;
    public int PositionNum;
    public GameObject cookingParticles, burningParticles;
    public float tapTime = 0.3f;
    public bool tapping;
    public float LastTap;
    public bool isClicked;
    public bool isCheck = true;
    public string prefKeyStoves;
    public int arrayIndex;

    // Use this for initialization
    void Start () {
        _ItemManagerPasta = GetComponentInParent<ItemManagerPastaScript>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        // Stove upgrade level 1 gives 5 s and level 2 gives 3 s; any other value keeps the
        // inspector value.
        if (PlayerPrefs.GetInt(prefKeyStoves) == 1)
        {
            totalCookingTime = 5;
        }
        else if (PlayerPrefs.GetInt(prefKeyStoves) == 2)
        totalCookingTime = 3;
        fillAmountRateCooking = totalCookingTime / 100;
        fillAmountRateBurning = totalBurningTime / 100;
        StartCoroutine(delayCooking());
    }

    /// <summary>
    /// Waits for the bar to pop in before the cooking timer starts, so the count never runs while
    /// the bar is hidden.
    /// </summary>
    IEnumerator delayCooking()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }

    /// <summary>
    /// The double-tap discard only fires once OnMouseDown has set isClicked on a burnt item. The
    /// first press starts SingleTap, and a second press within tapTime (0.3 s) bins the item.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0) && isBurn && isClicked)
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
                    // Keeps the manager's count and slot table in step with the destroyed item, so
                    // sauceInstantiate can reuse slot PositionNum.
                    _ItemManagerPasta.SauceCount--;
                    _ItemManagerPasta.itemSlotBool[PositionNum] = false;
                    Destroy(gameObject);
                    tapping = false;//also reset doubletap
                }
            }
        }
    }

    /// <summary>
    /// If no second press comes within tapTime, this clears tapping and isClicked, so a later
    /// single press has to go through OnMouseDown again.
    /// </summary>
    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            Debug.Log("SingleTap");
            tapping = false;//also reset doubletap
            isClicked = false;
        }
    }

    /// <summary>
    /// Progress grows by deltaTime / totalCookingTime per frame. With 5 s that is 0.2 per second,
    /// so the bar fills after 5 s of running time. Frames where timerPopupBarRun is false don't
    /// count.
    /// </summary>
    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.1f);
        cookingParticles.SetActive(true);
        float value = 0;
        while (value < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                value += Time.deltaTime * (1.0f / totalCookingTime);
                fill_Image.fillAmount = value;
            }
            yield return 0;
        }
        fill_Image.fillAmount = 0;
        // The same fill image is reused for the burn bar: it is emptied and given the burn sprite
        // before the burn count begins.
        fill_Image.sprite = burningBar;
        isCooked = true;
        GetComponent<SpriteRenderer>().sprite = CookedSprties;
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        // With burn proofing the item stays cooked for good. Child 0 is hidden instead of running
        // a burn timer.
        if (!SelectionScript.burnProoferBool)
        {
            burningCoroutine = BurningTimer();
            StartCoroutine(burningCoroutine);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        StopCoroutine(cookingCoroutine);
    }

    /// <summary>
    /// Works like cookingTimer over totalBurningTime, for example 20 s. At 90 % (18 s) the bar
    /// starts a looping pulse once, and burningNear keeps it from being restarted every frame.
    /// </summary>
    IEnumerator BurningTimer()
    {
        bool burningNear = false;
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        float value = 0;
        while (value < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                value += Time.deltaTime * (1.0f / totalBurningTime);
                fill_Image.fillAmount = value;
                if (value >= 0.9f && !burningNear)
                {
                    burningNear = true;
                    iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.easeInBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
                }
            }
            yield return 0;
        }
        // Stopping the looping pulse first lets the shrink tween take over the bar's scale.
        iTween.Stop(FillingParent.gameObject);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        cookingParticles.SetActive(false);
        burningParticles.SetActive(true);
        isBurn = true;
        GetComponent<SpriteRenderer>().sprite = BurningSprites;
        // The level-failed call is skipped only when DontBurn equals -1.
        if (GameManagerScript.DontBurn != -1)
        {
            _gameManager.BurnFoodLevelFailed(transform.position);
        }
        
        StopCoroutine(burningCoroutine);

        Destroy(transform.GetChild(0).gameObject);
    }

    void OnMouseDown()
    {
        // isCheck is cleared for the length of bubbleAnim, so a fast second click can't hand the
        // same item over twice.
        if(!_gameManager.IsPointerOverUIObject() && isCheck)
        {
            Debug.Log("is cook  == "+isCooked+" ==  is Burn"+isBurn);
            if (isCooked && !isBurn)
            {
                isCheck = false;
                _ItemManagerPasta.readyPastaCheck(gameObject, item_num);
                StartCoroutine(bubbleAnim(gameObject));
            }
            else
            {
                isClicked = true;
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
