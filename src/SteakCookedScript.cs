/*
 * Drives one patty on a stove. On Start it reads the stored patty and stove choices, then a chain
 * of coroutines fills a progress bar for cooking and, unless burn-proofing is on, a second bar for
 * burning, swapping sprites and particles at each stage. Both bars advance only while
 * GameManagerScript.timerPopupBarRun is true. A click on a cooked, unburnt patty asks the
 * CookedSteakManager to produce ready meat; a click on any other patty arms a double-tap check in
 * Update. A second tap within tapTime on a burnt patty removes it and frees its slot, so
 * setManager must be called before those clicks reach the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SteakCookedScript : MonoBehaviour
{
    public CookedSteakManager _cookedSteakManager;
    public GameManagerScript _gameManager;
    public bool isCooked, isBurn;
    public float totalCookingTime = 5.0f;
    public float increaseRateCooking = 0.01f;
    public float fillAmountRateCooking;
    public float totalBurningTime = 20f;
    public float increaseRateBurning = 0.01f;
    public float fillAmountRateBurning;
    public float tapTime = 0.3f;
    public Image fill_Image, FillingParent;
    public Sprite[] BurningSprites;
    public Sprite[] CookedSprties;
    public Sprite[] pattySprites;
    public Sprite burningBar;
    IEnumerator cookingCoroutine;
    IEnumerator burningCoroutine;
    public int item_num, PositionNum;
    public GameObject cookingParticles, burningParticles;
    public bool tapping, isClicked;
    public float LastTap;
    public bool isCheck = true;
    public string prefKeyPatty, prefKeyStoves;
    public int arrayIndex;

    void Start()
    {
        _gameManager = Object.FindObjectOfType<GameManagerScript>();

        // Stored values 1 and 2 pick the patty sprite and the stove speed; any other value leaves
        // the prefab's sprite and the default 5-second cook time.
        if (PlayerPrefs.GetInt(prefKeyPatty) == 1)
        {
            GetComponent<SpriteRenderer>().sprite = pattySprites[0];
        }
        else if (PlayerPrefs.GetInt(prefKeyPatty) == 2)
        {
            GetComponent<SpriteRenderer>().sprite = pattySprites[1];
        }

        if (PlayerPrefs.GetInt(prefKeyStoves) == 1)
        {
            totalCookingTime = 5f;
        }
        else if (PlayerPrefs.GetInt(prefKeyStoves) == 2)
        {
            totalCookingTime = 3f;
        }

      fillAmountRateCooking = (totalCookingTime / 100);
        fillAmountRateBurning = (totalBurningTime / 100);

        // cookingTimer divides by totalCookingTime every frame, so the stove choice is resolved
        // before the chain starts.
        StartCoroutine(delayCooking());
    }

    /// <summary>
    /// Pops the bar in to full size over 0.2 s and waits for that tween to end before cooking
    /// begins. It keeps the coroutine handle so cookingTimer can stop it by reference.
    /// </summary>
    IEnumerator delayCooking()
    {
        yield return new  WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds(0.2f);
        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }
    public void setManager(CookedSteakManager cookedSteakManager)
    {
        Debug.Log("setManager");
        _cookedSteakManager = cookedSteakManager;

    }

    // Update is called once per frame
    void Update()
    {

        // Any mouse press counts here, not only a press on this patty; it only matters once
        // OnMouseDown has set isClicked on a burnt patty.
        if (Input.GetMouseButtonDown(0))
        {
            if (isBurn == true && isClicked == true)
            {
                if (!tapping)
                {
                    tapping = true;
                    LastTap = Time.time;
                    StartCoroutine(SingleTap());
                }
                else
                {
                    // Example with tapTime 0.3: taps at 10.0 s and 10.2 s differ by 0.2, so the
                    // patty goes to the bin, the manager's count drops and slot PositionNum is
                    // freed before the object is destroyed.
                    if (Time.time - LastTap < tapTime)
                    {
                        print("DoubleTap");
                        _gameManager.dustBinAnim(transform.position);
                        isClicked = false;
                        _cookedSteakManager.itemCount--;
                        _cookedSteakManager.itemSlotBool[PositionNum] = false;
                        Destroy(gameObject);
                        tapping = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// If no second tap arrives within tapTime, this clears the tap state, so a new click on the
    /// patty is needed to arm the check again.
    /// </summary>
    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            print("SingleTap");
            tapping = false;
            isClicked = false;
        }
    }

    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.1f);
        cookingParticles.SetActive(true);
        float t = 0f;
        // t runs from 0 to 1. With totalCookingTime 5, each unpaused second adds 0.2, so cooking
        // takes about 5 seconds, or 3 with the faster stove.
        while (t < 1f)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                t += Time.deltaTime * (1 / totalCookingTime);
                fill_Image.fillAmount = t;
            }
            yield return null;
        }
        // The same fill image is reused for the burning bar, so it is emptied and given the
        // burning sprite.
        fill_Image.fillAmount = 0;
        fill_Image.sprite = burningBar;

        isCooked = true;
        // The cooked and burnt sprite arrays are indexed by the stored patty value itself.
        GetComponent<SpriteRenderer>().sprite = CookedSprties[PlayerPrefs.GetInt(prefKeyPatty)];
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));

        // With burn-proofing, no burning phase starts and child 0 is hidden, so the patty stays
        // cooked indefinitely.
        if (SelectionScript.burnProoferBool==false)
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

    IEnumerator BurningTimer()
    {
        bool burningNear = false;
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);
        float t = 0f;
        // With totalBurningTime 20, t reaches 0.9 after 18 unpaused seconds. The burningNear flag
        // makes the warning pulse start once rather than every frame.
        while (t < 1f)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                t += Time.deltaTime * (1 / totalBurningTime);
                fill_Image.fillAmount = t;
                
                if(t >= 0.9f && burningNear==false)
                {
                    burningNear = true;
                    iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.easeInBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
                }
            }
            yield return null;
        }
        // Stops the looping pulse so that only the shrink tween drives the bar.
        iTween.Stop(FillingParent.gameObject);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        cookingParticles.SetActive(false);
        burningParticles.SetActive(true);
        isBurn = true;
        GetComponent<SpriteRenderer>().sprite = BurningSprites[PlayerPrefs.GetInt(prefKeyPatty)];

        // Burning fails the level unless GameManagerScript.DontBurn is -1.
        if (GameManagerScript.DontBurn != -1)
        {
            _gameManager.BurnFoodLevelFailed(transform.position);
        }

        StopCoroutine(burningCoroutine);
        Destroy(transform.GetChild(0).gameObject);
    }

    private void OnMouseDown()
    {
        // Clicks that land on UI are ignored. isCheck blocks new clicks until bubbleAnim finishes
        // its 0.1 s bounce.
        if (_gameManager.IsPointerOverUIObject() == false)
        {
            if (isCheck == true)
            {
                // Only a cooked, unburnt patty is served. A still-cooking or burnt one just
                // bounces and sets isClicked, which Update uses for the double-tap discard.
                if (isCooked == true && isBurn == false)
                {
                    _cookedSteakManager.readyMeatInstatiate();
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
