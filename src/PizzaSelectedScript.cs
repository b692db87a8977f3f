/*
 * Drives one pizza from topping to serving. While on the selection board it takes inner toppings
 * (pizzaToppingADD) and one outer topping (pizzaToppingADD2). A single tap sends it to the oven,
 * and a quick double tap trashes it. In the oven, startCooking runs cookingTimer and then, unless
 * burn-proofed or in the tutorial, BurningTimer, which fills fill_Image and swaps the raw, cooked
 * and burnt visuals. A tap on a cooked pizza tries to serve it through CustomersManager and, on a
 * match, frees its oven slot. Otherwise the tap arms the Update double-tap trash. Board and oven
 * bookkeeping lives in ItemSelectedManager and OvenItemManagerScript and is updated here by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PizzaSelectedScript : MonoBehaviour {

    public ItemSelectedManager _itemSelectedManager;
    public OvenItemManagerScript _ovenItemManager;
    public GameManagerScript _gameManager;

    public int Index_Num;
    public int Index_Oven;

    //use for Serving;
    public int recipe_ID;
    public int recipeType; // 1 --> Pizza_Veggie ; 2--> Pizza_Meaty
    public int PositionNum;
    /// <summary>
    /// -1 means no outer topping was added; startCooking only mirrors this child when the value is
    /// not -1.
    /// </summary>
    public int lastToppingNum = -1;
    private CustomersManager _customerManager;

    //SingleTap
    public float tapTime = 0.3f;
    /// <summary>
    /// tapping, LastTap and isClicked form the in-oven double-tap state read by Update; isClicked
    /// arms it.
    /// </summary>
    public bool tapping = false;
    public float LastTap;
    public bool isClicked;

    //Topping Setting       ;

    //A -> sauce && b -> Chesseds && C -> Pepperoni
    public bool isSauceExist;
    public bool isCheeseExist;
    public bool isPepproniExist;
    public SpriteRenderer pizzaImg;
    

    public GameObject parentOutOvenPizza;
    public GameObject parentInOvenPizza;


    /// <summary>
    /// Topping numbers in the order they were added. OrderMatchingWithRecipe compares this list to
    /// the customer orders.
    /// </summary>
    public List<int> recipeList;

    /// <summary>
    /// Set after a successful match so that a later tap cannot serve the same pizza twice.
    /// </summary>
    private bool isMatch;

    //Cooking Selection ;

    bool isChecking;
    /// <summary>
    /// Board-side tap state for trashIfDoubleTap, separate from the in-oven tap fields.
    /// </summary>
    bool isTap = false;
    float lastTapping = 0;

    //outer topping for pizza
    public bool outerToppingBool;

    //Ready to start cooking if true;
    public bool ReadyForCooking =false;

    //to burn if Click Once,else if Double Clicked trash;
    public bool StartCookingNow = false;

    //Pref
    public string prefKeyPizza;
    public string prefKeyOven;

    //---------------PIZZA COOKING SCRIPT -------------

    private float tappingTime = 0.3f;

    //Coocking Variables
    public bool isCooked;
    public bool isBurn;

    /// <summary>
    /// Seconds of running game time for the cooking bar to fill; Start lowers it to 3 during the
    /// tutorial.
    /// </summary>
    public float totalCookingTime = 5.0f;
    public float increaseRateCooking = 0.01f;

    /// <summary>
    /// Seconds for the burning bar to fill after cooking; at 20 s it burns four times slower than
    /// the default cook.
    /// </summary>
    public float totalBurningTime = 20.0f;
    public float increaseRateBurning = 0.01f;

    public float fillAmountRateCooking;
    public float fillAmountRateBurning;

    //fillimage

    public Image fill_Image;
    public Image FillingParent;

    //Pizza Cooked
    public GameObject notCookedPizza;
    public GameObject cookedPizza;
    public GameObject burningPizza;

    public Sprite burningBar;

    //Coroutine
    IEnumerator cookingCoroutine;
    IEnumerator burningCoroutine;

    //serve

    private bool isServed;

	// Use this for initialization
	void Start ()
    {
        _customerManager = FindObjectOfType<CustomersManager>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        _itemSelectedManager = FindObjectOfType<ItemSelectedManager>();
        _ovenItemManager = FindObjectOfType<OvenItemManagerScript>();


        // A TutorialDone value of 0 means the tutorial is still running.
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            totalCookingTime = 3.0f;

        }
	}


    //---------------- Double Tap -----------------------------

    void Update()
    {
        // Update reacts to any mouse press, not only presses on this pizza, once isClicked is
        // armed.
        if (Input.GetMouseButtonDown(0) && isClicked)
        {
            // First press: SingleTap waits tapTime and disarms unless a second press comes first.
            if (!tapping)
            {
                tapping = true;
                StartCoroutine(SingleTap());
            }
            else if (Time.time - LastTap < tapTime)
            {
                // Second press within tapTime (0.3 s by default) trashes the pizza. The oven slot
                // is freed, the oven reopened, the count reduced and the pizza removed from
                // AllReadyPizza before it is destroyed.
                isClicked = false;
                _gameManager.dustBinAnim(transform.position);
                _ovenItemManager.itemSlotBool[Index_Oven] = false;
                _ovenItemManager.ovenOpenActive(Index_Oven);
                _ovenItemManager.itemCount--;
                _ovenItemManager.AllReadyPizza.Remove(this);
                Destroy(this.gameObject);
                tapping = false;
            }
            // Each press updates the time that the next press is measured against.
            LastTap = Time.time;

        }
    }

    IEnumerator SingleTap()
    {
        // If no second press cleared tapping during the wait, this ends the double-tap window.
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            Debug.Log("SingleTap == " + this.name);
            tapping = false;
            isClicked = false;
        }
    }



    /// <summary>
    /// Only stores the type; the selection manager uses 1 for veggie and 2 for meaty.
    /// </summary>
    public void SetItems(int recipe_type )
    {
       
        recipeType = recipe_type;
    }
    

    void OnMouseDown()
    {
        // Clicks that land on UI elements are ignored entirely.
        if (!IsClickOverUIElement._instance.IsPointerOverUIObject())
        {

            //FOR TUTORIAL ;

            if (PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                // Tutorial step 3 moves the pizza to the oven at once, skipping the double-tap
                // wait.
                if (TutorialScript._instance.tutorialCount == 3)
                {

                    TutorialScript._instance.ParentDisable();
                    pizzaMoveToOvenNow();
                }
                else if (TutorialScript._instance.tutorialCount == 5)
                {
                    // Tutorial step 5 serves without checking isCooked, since the tutorial cooks
                    // for only 3 s and never burns.
                    TutorialScript._instance.disableServedItem();
                    iTween.Stop(FillingParent.gameObject);
                    FillingParent.transform.localScale = Vector3.zero;
                    // isMatch is checked first, so OrderMatchingWithRecipe is not called again
                    // once the pizza has matched.
                    if (!isMatch && _customerManager.OrderMatchingWithRecipe(recipeList, this.gameObject))
                    {

                        isMatch = true;
                        isServed = true;
                        FillingParent.transform.localScale = Vector3.zero;
                        parentInOvenPizza.SetActive(false);
                        parentOutOvenPizza.SetActive(true);
                        _ovenItemManager.itemSlotBool[Index_Oven] = false;
                        _ovenItemManager.ovenOpenActive(Index_Oven);
                        _ovenItemManager.itemCount -= 1;
                        _ovenItemManager.AllReadyPizza.Remove(this);
                        // The 0.4 s delay lets the out-of-oven visual show before the object goes
                        // away.
                        Destroy(this.gameObject, 0.4f);
                    }
                }
            }


            else if (isCooked && !isBurn && !isChecking)
            {
                // isChecking blocks repeated serve attempts for 0.4 s, until tapAgainBool clears
                // it.
                isChecking = true;
                StartCoroutine(tapAgainBool());

                iTween.Stop(FillingParent.gameObject);
                FillingParent.transform.localScale = Vector3.zero;

                // Serving is only tried on a cooked pizza that has not burnt.
                if (!isMatch && _customerManager.OrderMatchingWithRecipe(recipeList, this.gameObject))
                {
                    isMatch = true;
                    isServed = true;
                    FillingParent.transform.localScale = Vector3.zero;
                    parentInOvenPizza.SetActive(false);
                    parentOutOvenPizza.SetActive(true);
                    // Stops the burn timer so that a served pizza is not reported as burnt before
                    // it is destroyed.
                    if (burningCoroutine != null)
                        StopCoroutine(burningCoroutine);
                    _ovenItemManager.itemSlotBool[Index_Oven] = false;
                    _ovenItemManager.ovenOpenActive(Index_Oven);
                    _ovenItemManager.itemCount -= 1;
                    _ovenItemManager.AllReadyPizza.Remove(this);

                    Destroy(this.gameObject, 0.4f);
                }
                else
                {
                    // No matching order, so the tap arms Update, where a quick second press
                    // trashes the pizza.
                    isClicked = true;
                }
            }
            // not started cooking Yet so drop it !!
            else if (!StartCookingNow)
            {
                // The pizza has not been sent to the oven yet, so it is still on the selection
                // board.
                trashIfDoubleTap();
            }
            else if (StartCookingNow)
            {
                // A pizza that is cooking or burnt can only be trashed through the Update double
                // tap.
                isClicked = true;
            }
        }
    }


    IEnumerator tapAgainBool()
    {
       
        yield return new WaitForSeconds(0.4f);
        isChecking = false;

    }

    /// <summary>
    /// One tap waits tappingTime and then sends the pizza to the oven. Two taps within tappingTime
    /// trash it instead.
    /// </summary>
    void trashIfDoubleTap()
    {
        Debug.Log("trash");
        // delayTapping performs the move if no second tap clears isTap first.
        if (!isTap)
        {
            
            isTap = true;
            StartCoroutine(delayTapping());
            
        }
        else if((Time.time - lastTapping) < tappingTime)
        {
            // Clearing isTap stops the pending delayTapping from also moving the pizza.
            isTap = false;
          
            _gameManager.dustBinAnim(transform.position);
            // Frees the board slot and lowers the count for this pizza's type, mirroring
            // pizzaMoveToOvenNow.
            _itemSelectedManager.ItemSelectionSlotBool[Index_Num] = false;


            // Types other than 1 and 2 leave both counts unchanged.
            if (recipeType == 1)
            {
                _itemSelectedManager.itemSelectionCount1--;
            }
            else if (recipeType == 2)
            {
                _itemSelectedManager.itemSelectionCount2--;
            }

            _itemSelectedManager.AllReadyItems.Remove(this);

            Destroy(this.gameObject);

        }
       
       
        // Each tap becomes the reference time for the next one.
        lastTapping = Time.time;
    }

   IEnumerator delayTapping()
    {
        yield return new WaitForSeconds(tappingTime);
        if (isTap)
        {

           
            isTap = false;
            pizzaMoveToOvenNow();
        }
    }

    /// <summary>
    /// Hands the pizza to the oven and removes it from the selection board's bookkeeping.
    /// </summary>
    void pizzaMoveToOvenNow()
    {
        Debug.Log("move ;;"); 
        // The oven holds at most three pizzas, and the stored oven unlock value must be at least
        // the current count. If the check fails, nothing changes and the pizza stays on the board.
        if (_ovenItemManager.itemCount < 3 && (PlayerPrefs.GetInt(prefKeyOven) >= _ovenItemManager.itemCount))
        {
            // Once this is set, board-style taps stop and OnMouseDown routes to the cooked or
            // in-oven branches.
            StartCookingNow = true;
            
            _ovenItemManager.pizzaMoveToOven(this.gameObject);
            _itemSelectedManager.ItemSelectionSlotBool[Index_Num] = false;

            if (recipeType == 1)
            {
                _itemSelectedManager.itemSelectionCount1--;
            }
            else if (recipeType == 2)
            {
                _itemSelectedManager.itemSelectionCount2--;
            }


            _itemSelectedManager.AllReadyItems.Remove(this);
           
        }
    }



    /// <summary>
    /// Adds an inner topping at most once per kind. Returns true only when the topping was added,
    /// and false for a duplicate, an unknown number or a tutorial step that does not allow it.
    /// </summary>
    public bool pizzaToppingADD(int toppingNum)
    {
      
           
            //FOR TUTORIAL ;
            //-----------------------------TUTORIAL----------------------------------------

            if (PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                // In the tutorial only sauce (1) and cheese (2) are accepted, and only at tutorial
                // step 2.
                if (toppingNum == 1 && !isSauceExist)
                {
                    if (TutorialScript._instance.tutorialCount == 2)
                    {

                        isSauceExist = true;
                        recipeList.Add(toppingNum);

                        // Once both inner toppings are on, the tutorial hint is closed.
                        if (isCheeseExist)
                        {
                            TutorialScript._instance.ParentDisable();
                        }
                        // The child index under parentOutOvenPizza equals the topping number, so
                        // child 1 is sauce, 2 is cheese and 3 is pepperoni.
                        parentOutOvenPizza.transform.GetChild(toppingNum).gameObject.SetActive(true);
                        return true;
                    }

                }
                else if (toppingNum == 2 && !isCheeseExist)
                {

                    if (TutorialScript._instance.tutorialCount == 2)
                    {
                        isCheeseExist = true;
                        recipeList.Add(toppingNum);
                        if (isSauceExist)
                        {
                            TutorialScript._instance.ParentDisable();
                        }
                        parentOutOvenPizza.transform.GetChild(toppingNum).gameObject.SetActive(true);
                        return true;
                    }

                }
            }

            //----------------------------OTHER----------------------------------------

            else
            {

                // Outside the tutorial, toppings 1 to 3 are each accepted once in any order; each
                // is appended to recipeList.
                if (toppingNum == 1 && !isSauceExist)
                {
                    isSauceExist = true;
                    recipeList.Add(toppingNum);
                    parentOutOvenPizza.transform.GetChild(toppingNum).gameObject.SetActive(true);
                    return true;
                }
                else if (toppingNum == 2 && !isCheeseExist)
                {
                    isCheeseExist = true;
                    recipeList.Add(toppingNum);
                    parentOutOvenPizza.transform.GetChild(toppingNum).gameObject.SetActive(true);
                    return true;
                }
                else if (toppingNum == 3 && !isPepproniExist)
                {
                    isPepproniExist = true;
                    parentOutOvenPizza.transform.GetChild(toppingNum).gameObject.SetActive(true);
                    recipeList.Add(toppingNum);
                    return true;
                }
            }
            
        
        
       // Reached for duplicates, numbers outside 1 to 3, and tutorial calls at other steps.
       return false;


    }




    /// <summary>
    /// Accepts a single outer topping. Any later call returns false without changing anything.
    /// </summary>
    public bool pizzaToppingADD2(int toppingNum)
    {
        if (outerToppingBool)
            return false;
        else
        {
            // Remembered so that startCooking can show the same topping on the oven visuals.
            lastToppingNum = toppingNum;

            parentOutOvenPizza.transform.GetChild(toppingNum).gameObject.SetActive(true);

            recipeList.Add(toppingNum);
            // Marks the pizza as complete enough to be cooked.
            ReadyForCooking = true;
            outerToppingBool = true;

            return true;

        }
    }



    bool IsInnerToppingAdded()
    {
        if (isSauceExist && isCheeseExist && isPepproniExist)
        {
            
            return true;
        }
        return false;

    }


    //set recipe id – e.g. veggie chicken , veggie cheese etc 

    public void setsetRecipeId1(int num)
    {
        // Any num other than 1 to 3, or a recipeType other than 1 or 2, leaves recipe_ID
        // unchanged.
        if (recipeType == 1)//:-- veggie
        {
            if (num == 3)
            {
                recipe_ID = 4; //:-- veggie double cheese
            }
            else if (num == 1 || num == 2)// 1- tomato , 2- cheese
            {
                recipe_ID = 1; //:-- veggie tomato , cheese
            }
        }
        else if (recipeType == 2) //:-- meat
        {
           
            if (num == 3)
            {
                recipe_ID = 5; //:-- meat double pepperoni
            }
            else if (num == 1 || num == 2)// 1- tomato , 2- cheese
            {
                recipe_ID = 3; //:-- meat tomato , pepperoni
            }

        }
    }

    public void setRecipeWithPepproni(int num)
    {
        // This ignores recipeType: num 1 or 2 always sets ID 4, and other values leave it
        // unchanged.
        if(num == 1 ||num == 2)
        {
            recipe_ID = 4; // --double cheese + pepprini
        }
    }

    void setRecipeId(int num)
    {
        // For example, type 2 with num 2 gives ID 9. Unlisted combinations keep the previous ID.
        if (recipeType == 1)//:-- veggie
        {
            if (num == 1)
            {
                recipe_ID = 6; //:--veggie double cheese , chicken
            }
            else if (num == 2)
            {
                recipe_ID = 8; //:--veggie chicken , cheese
            }
            else if (num == 3)
            {
                recipe_ID = 10; //:--veggie double chicken
            }
           
        }
        else if (recipeType == 2) //:-- meat
        {
            if (num == 1)
            {
                recipe_ID = 7; //:--meat double cheese , pepperoni
            }
            else if (num == 2)
            {
                recipe_ID = 9; //:--meat pepperoni , cheese
            }
            else if (num == 3)
            {
                recipe_ID = 11; //:--meat double pepperoni
            }           

        }
    }



    IEnumerator bubbleAnim(GameObject obj)
    {
        // The scale is read at call time, and the pizza grows by 0.1 from it before returning to
        // it.
        Vector3 currentScale = obj.transform.localScale;

        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));


    }

    /// <summary>
    /// Copies the toppings onto the three oven visuals, swaps to the in-oven parent, shows the
    /// progress bar and starts the cook timer.
    /// </summary>
    public void startCooking()
    {
        // Inner toppings use fixed child indices 1 to 3 on each oven visual.
        toppinglayer1();

        if(lastToppingNum != -1)
        {
            notCookedPizza.transform.GetChild(lastToppingNum).gameObject.SetActive(true);
            cookedPizza.transform.GetChild(lastToppingNum).gameObject.SetActive(true);
            burningPizza.transform.GetChild(lastToppingNum).gameObject.SetActive(true);
        }
        
        parentOutOvenPizza.SetActive(false);
        parentInOvenPizza.SetActive(true);

         // FillingParent pops in to full size to show the cooking bar.
         iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        

        //cooking coroutine

        cookingCoroutine = cookingTimer();
        StartCoroutine(cookingCoroutine);
    }

    IEnumerator cookingTimer()
    {
        // Brief delay so that the bar's pop-in tween can start before filling begins.
        yield return new WaitForSeconds(0.1f);
        float t = 0f;
        while (t < 1f)
        {
            
            // While the timerPopupBarRun flag is false, the bar holds its value, so time spent
            // paused is not counted.
            if (GameManagerScript.timerPopupBarRun)
            {
                // With totalCookingTime 5 and 60 fps, each frame adds about 0.0167 × 0.2 ≈ 0.0033,
                // so t reaches 1 after about 300 frames, or 5 s of running time.
                t += Time.deltaTime * (1 / totalCookingTime);
                fill_Image.fillAmount = t;
            }
            yield return 0;
        }
        // The bar is reset and given the burning sprite so that the same image can show burn
        // progress next.
        fill_Image.fillAmount = 0;
        fill_Image.sprite = burningBar;
        isCooked = true;
        notCookedPizza.SetActive(false);
        cookedPizza.SetActive(true);

        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
       
        // Burning starts only when burn-proofing is off and the tutorial is done; otherwise a
        // cooked pizza stays cooked until it is served or trashed.
        if(!SelectionScript.burnProoferBool && PlayerPrefs.GetInt("TutorialDone") == 1)
        {
            burningCoroutine = BurningTimer();
            StartCoroutine(burningCoroutine);
        }
        
        StopCoroutine(cookingCoroutine);
    }

    IEnumerator BurningTimer()
    {
        bool burningNear = false;

        // Waits for the cook-finish shrink tween before the bar pops back in for burning.
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
         yield return new WaitForSeconds(0.1f);
         yield return new WaitForSeconds(0.1f);
        float t = 0f;
        while (t < 1f)
        {
            
            if (GameManagerScript.timerPopupBarRun)
            {
                // Same pause-aware fill as cooking, but over totalBurningTime, which is 20 s at
                // the default.
                t += Time.deltaTime * (1 / totalBurningTime);
                fill_Image.fillAmount = t;
                // The isServed check sits inside the running-timer branch, so it is only seen
                // while the timer flag is true.
                if(isServed)
                {
                    break;
                }
            }
            yield return 0;
        }
        iTween.Stop(FillingParent.gameObject);
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.3f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        // From here, OnMouseDown no longer allows serving, because serving requires isBurn to be
        // false.
        isBurn = true;
        cookedPizza.SetActive(false);
        burningPizza.SetActive(true);
        
        // A value of -1 skips the level-failure report for burnt food.
        if(GameManagerScript.DontBurn != -1)
        {
            //burning during serving 
            _gameManager.BurnFoodLevelFailed(this.transform.position);
        }
        
        StopCoroutine(burningCoroutine);
    }

    /// <summary>
    /// Mirrors each inner topping flag onto the raw, cooked and burnt visuals so that every stage
    /// shows the same toppings.
    /// </summary>
    void toppinglayer1()
    {
        if (isSauceExist)
        {
            notCookedPizza.transform.GetChild(1).gameObject.SetActive(true);
            cookedPizza.transform.GetChild(1).gameObject.SetActive(true);
            burningPizza.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (isCheeseExist)
        {
            notCookedPizza.transform.GetChild(2).gameObject.SetActive(true);
            cookedPizza.transform.GetChild(2).gameObject.SetActive(true);
            burningPizza.transform.GetChild(2).gameObject.SetActive(true);
        }
        if (isPepproniExist)
        {
            notCookedPizza.transform.GetChild(3).gameObject.SetActive(true);
            cookedPizza.transform.GetChild(3).gameObject.SetActive(true);
            burningPizza.transform.GetChild(3).gameObject.SetActive(true);
        }
    }
}
