/*
 * Represents one bun being assembled into a burger. It keeps recipeList, the ingredient codes
 * added so far, which the customers manager matches against orders when the bun is clicked. A
 * patty arrives through setBurgerType, and toppings through AddBurgerTopping. Each shows a child
 * object and appends a code. A matching click serves the bun. Otherwise the click arms a
 * double-tap that discards it. Both paths release the bun's slot in the BurgerManagerScript given
 * to SetItems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadyBunScript : MonoBehaviour
{
    public int recipID;
    public bool isReady;
    public enum BurgerType
    {
        BeefBurger = 0,
        ChickenBurger = 1
    }
    private GameManagerScript _gameManager;
    private CustomersManager _customerManager;
    public int Index_Num = 0;
    public BurgerManagerScript _bunManager;

    public bool tapping = false;
    public float tapTime = 0.3f;
    public float LastTap;
    public bool isClicked = false;
    public bool isReadyToppig = true;


    public string prefKeyBeef, prefKeyChicken, prefKeyBurger;

    /// <summary>
    /// Each flag allows its ingredient at most once; toppings are refused until isPattyExist is
    /// set.
    /// </summary>
    public bool isPattyExist =false,  isCheeseExist = false, isLettuceExist = false, isKetchupExist = false;
    public Sprite[] topBurgerSprite;
    public Sprite[] downBurgerSprite;
    public Sprite[] beefSprite;
    public Sprite[] chickenSprite;

    public List<int> recipeList;
    public BurgerType _burgerType;
    private bool isMatch;
    // Start is called before the first frame update
    void Start()
    {
        _gameManager = FindObjectOfType<GameManagerScript>();
        _customerManager = FindObjectOfType<CustomersManager>();
        // Child 0 and child 1 take the bottom and top bun sprites for the saved bun level: level 1
        // uses index 0 and level 2 uses index 1.
        if (PlayerPrefs.GetInt(prefKeyBurger) == 1)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = downBurgerSprite[0];
            transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = topBurgerSprite[0];
        }
        else if (PlayerPrefs.GetInt(prefKeyBurger) == 2)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = downBurgerSprite[1];
            transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = topBurgerSprite[1];
        }
        // recipID 1 restyles the patty on child 2 and recipID 2 the one on child 3, using the
        // saved beef or chicken level.
        if (recipID == 1)
        {
            if (PlayerPrefs.GetInt(prefKeyBeef) == 1)
            {
                transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = beefSprite[0];
            }
            else if (PlayerPrefs.GetInt(prefKeyBeef) == 2)
            {
                transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = beefSprite[1];
            }
        }
        else if (recipID == 2)
        {
            if (PlayerPrefs.GetInt(prefKeyChicken) == 1)
            {
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = chickenSprite[0];
            }
            else if (PlayerPrefs.GetInt(prefKeyChicken) == 2)
            {
                transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = chickenSprite[1];
            }
        }
    }
    /// <summary>
    /// Must be called before the bun is clicked, since both the serve and discard paths write to
    /// this manager's slot array, count and list.
    /// </summary>
    public void SetItems(BurgerManagerScript _manager)
    {
        _bunManager = _manager;
    }
    // Update is called once per frame
    void Update()
    {
        // After a non-matching click, the first press opens a tapTime window. LastTap is set after
        // the comparison, so a second press within the window, e.g. 0.25 s later with tapTime 0.3,
        // measures against the first press. That second press discards the bun and releases its
        // slot.
        if (Input.GetMouseButtonDown(0))
        {
            if (isClicked)
            {
                if (tapping == false)
                {
                    tapping = true;
                    StartCoroutine(SingleTap());
                }
                else if (Time.time - LastTap < tapTime)
                {
                    isClicked = false;
                    _gameManager.dustBinAnim(this.transform.position);
                    _bunManager.BunSlotBool[Index_Num] = false;
                    _bunManager.bunCount--;
                    _bunManager.AllReadyBunItems.Remove(this);
                    Destroy(this.gameObject);
                    tapping = false;
                }
                LastTap = Time.time;
            }
        }
    }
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
            // isMatch stops a second serve during the 0.4 s delay. The slot and list entry are
            // released at once, so the manager stops offering this bun right away.
            if (!isMatch && _customerManager.OrderMatchingWithRecipe(recipeList, this.gameObject))
            {              
                isMatch = true;
                _bunManager.BunSlotBool[Index_Num] = false;
                _bunManager.bunCount--;
                _bunManager.AllReadyBunItems.Remove(this);
                Destroy(this.gameObject, 0.4f);
            }
            else
            {
                isClicked = true;
                StartCoroutine(bubbleAnim(this.gameObject));
            }
        }
    }
    /// <summary>
    /// num 1 shows child 2 and appends code 1. Any other value shows child num+1 and appends code
    /// 2; for example, 2 shows child 3.
    /// </summary>
    public void setBurgerType(int num)
    {
        transform.GetChild(num + 1).gameObject.SetActive(true);
        if (num == 1)
        {
            _burgerType = BurgerType.BeefBurger;
            recipeList.Add(1);
        }
        else
        {
            _burgerType = BurgerType.ChickenBurger;
            recipeList.Add(2);
        }
    }
    /// <summary>
    /// Returns true only when the topping was added. Topping 1, 2 and 3 are cheese, lettuce and
    /// ketchup, each accepted once and only after a patty.
    /// </summary>
    public bool AddBurgerTopping(int toppingNum)
    {
        if (isPattyExist && isReadyToppig)
        {
            if (toppingNum == 1 && !isCheeseExist)
            {
                isCheeseExist = true;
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
        // Toppings 1–3 map to children 4–6. The code is appended after the patty code: a beef
        // patty with cheese then ketchup appends 1, 1, 3.
        transform.GetChild(3 + toppingNum).gameObject.SetActive(true);
        recipeList.Add(toppingNum);
        isReadyToppig = true;
        StartCoroutine(bubbleAnim(this.gameObject));
    }

    /// <summary>
    /// The pulse is relative to the current scale, grown by 0.1 and returned to it. Buns at any
    /// scale come back to their own size.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
