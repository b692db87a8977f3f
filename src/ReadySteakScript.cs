/*
 * Runs a burger on the serving area. A tap tries to serve it by matching recipeList against
 * customer orders, and without a match the tap arms a double-tap trash in Update. AddBurgerTopping
 * layers cheese, lettuce or ketchup once each, but only after a patty is present. Each topping
 * enables a child object, extends recipeList and pulses the burger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReadySteakScript : MonoBehaviour {

    public int recipID;
    public bool isReady;
    /// <summary>
    /// Lets AddBurgerTopping run only when no other add is in progress. AddtoppingToBurger sets it
    /// back to true when done.
    /// </summary>
    public bool isReadyToppig = true;

    private GameManagerScript _gameManager;

    private CustomersManager _customerManager;
    
    //SingleTap
    public float tapTime = 0.3f;

    //For serve
    public int Index_Num;
    public CookedSteakManager _steakManager;

    public bool tapping = false;
    public float LastTap;
    public bool isClicked;

    //Topping

    public string prefKeyBurger;

    public bool isPattyExist;
    public bool isCheeseExist;
    public bool isLettuceExist;
    public bool isKetchupExist;

    /// <summary>
    /// Topping numbers appended in order, compared to orders by OrderMatchingWithRecipe.
    /// </summary>
    public List<int> recipeList;

    /// <summary>
    /// Stops a matched burger from being served again during its 0.4 s destroy delay.
    /// </summary>
    private bool isMatch;

    // Use this for initialization
    void Start ()
    {
        _gameManager = FindObjectOfType<GameManagerScript>();

        _customerManager = FindObjectOfType<CustomersManager>();

        if (PlayerPrefs.GetInt(prefKeyBurger) == 1)
        {
          
        }
        else if (PlayerPrefs.GetInt(prefKeyBurger) == 2)
        {
           
        }
    }

    /// <summary>
    /// Links the burger to the steak plate manager that created it.
    /// </summary>
    public void SetItems(CookedSteakManager _manager)
    {
        _steakManager = _manager;
    }
    //---------------- Double Tap -----------------------------

    void Update()
    {
        // Any mouse press counts once isClicked is armed; a second press within tapTime trashes
        // the burger.
        if (Input.GetMouseButtonDown(0) && isClicked)
        {
            if (!tapping)
            {
                tapping = true;
                StartCoroutine(SingleTap());
            }
            else if (Time.time - LastTap < tapTime)
            {
                // Disarming first means later presses in this frame do not run the trash again.
                isClicked = false;
                _gameManager.dustBinAnim(transform.position);
               
                Destroy(this.gameObject);
                tapping = false;
            }
            LastTap = Time.time;

        }
    }

    /// <summary>
    /// Ends the double-tap window after tapTime if no second press came in time.
    /// </summary>
    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            tapping = false;
            isClicked = false;
        }
    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
           

            // isMatch is checked first, so the order lookup is not repeated after a match.
            if (!isMatch && _customerManager.OrderMatchingWithRecipe(recipeList, this.gameObject))
            {

                isMatch = true;
               
                
                Destroy(this.gameObject, 0.4f);
            }
            else 
            {
                // No matching order, so this tap arms the double-tap trash and gives visual
                // feedback.
                isClicked = true;
                StartCoroutine(bubbleAnim(this.gameObject));
            } 
        }
    }

    /// <summary>
    /// Returns true only when a new topping was added. It returns false with no patty, while
    /// another add is running, for a duplicate or for a number other than 1 to 3.
    /// </summary>
    public bool AddBurgerTopping(int toppingNum)
    {

        if (isPattyExist && isReadyToppig)
        {
            if (toppingNum == 1 && !isCheeseExist)
            {
                isCheeseExist = true;
                // Set false here and back to true inside AddtoppingToBurger.
                isReadyToppig = false;
                AddtoppingToBurger(toppingNum);
                return true;
            }
            else if (toppingNum == 2 && !isLettuceExist)
            {
                isLettuceExist = true;
                isReadyToppig = false;
                AddtoppingToBurger(toppingNum);
                return true;
            }
            else if (toppingNum == 3 && !isKetchupExist)
            {
                isKetchupExist = true;
                isReadyToppig = false;
                AddtoppingToBurger(toppingNum);
                return true;
            }
        }
        
        return false;
    }

    void AddtoppingToBurger(int toppingNum)
    {
        Debug.Log("Object Name --" + this.gameObject + "    topping num" + toppingNum);

        // Toppings sit after the first four children: cheese (1) is child 4, lettuce (2) is child
        // 5, and ketchup (3) is child 6.
        transform.GetChild(3 + toppingNum).gameObject.SetActive(true);

        recipeList.Add(toppingNum);

        isReadyToppig = true;
        StartCoroutine(bubbleAnim(this.gameObject));
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        // The pulse returns to the scale read at call time, 0.1 larger in x and y at its peak.
        Vector3 currentScale = obj.transform.localScale;

        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

}
