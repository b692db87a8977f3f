/*
 * Represents a ready item waiting to be served. A click passes recipe_item to
 * CustomersManager.OrderMatching. On a match the item frees its ready slot in ItemManager, leaves
 * AllReadyItems and is destroyed after 0.4 s. With no match, the click arms the item for a double
 * tap, and a second press within tapTime discards it through the dust bin animation with the same
 * cleanup. The topping flags and recipe_item are mostly written by ItemManager.
 */
using UnityEngine;
using System.Collections;

public class ItemReadyScript : MonoBehaviour
{
    public ItemManager _itemManager;
    public GameManagerScript _gameManager;
    TutorialScript _tutorialScript;
    public int Index_Num;
    /// <summary>
    /// Recipe code sent to OrderMatching; ItemManager rewrites it as toppings are added.
    /// </summary>
    public int recipe_item;

    public bool toppingBool = false;
    public bool isOnionExist;
    public bool isCucumberExist;
    public bool isChilliExist;

    public bool isHoney;
    public bool isHoneyAndBlueberry;
    public bool isChocolate;
    public bool isStrawberry;
    public bool isSprinklesChocolate;
    public bool isSprinklesStrawberry;

    public Sprite[] panCakeToppings;
    public Sprite[] RoundCakeToppings;


    CustomersManager _customerManager;

    /// <summary>
    /// tapping is true between the first and second press; isClicked is set only by a failed serve
    /// attempt.
    /// </summary>
    public bool tapping;
    public float tapTime = 0.3f;
    public float LastTap;
    public bool isClicked = false;

    /// <summary>
    /// Blocks a second OrderMatching call during the 0.4 s before the delayed Destroy takes effect.
    /// </summary>
    bool isMatch = false;

    // Use this for initialization
    void Start()
    {
        _customerManager = FindObjectOfType<CustomersManager>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        _tutorialScript = FindObjectOfType<TutorialScript>();
    }

    public void AddToppingPanCake(int recipeSprite)
    {
        GetComponent<SpriteRenderer>().sprite = panCakeToppings[recipeSprite];
    }

    public void AddToppingRoundCake(int recipeSprite)
    {
        // Child 0 shows the round-cake topping; ItemManager uses child 1 for sprinkles and savoury
        // toppings.
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = RoundCakeToppings[recipeSprite];
    }
    //****************tapping triggger**********

    // Update is called once per frame
    void Update()
    {
        // Any mouse press is seen here, not only presses on this item, but only an item armed by
        // OnMouseDown reacts. Example: with tapTime 0.3, presses at 1.00 s and 1.20 s differ by
        // 0.20 s, so the item is discarded.
        if (Input.GetMouseButtonDown(0))
        {
            if (isClicked)
            {
                if (!tapping)
                {
                    tapping = true;
                    StartCoroutine(SingleTap());
                }
                else
                {
                    if (Time.time - LastTap < tapTime)
                    {
                        isClicked = false;
                        _gameManager.dustBinAnim(transform.position);
                        // Does the same cleanup as a matched serve, so ItemManager can reuse the
                        // slot and the ready-item scale stays in step.
                        _itemManager.readyItemSlotBool[this.Index_Num] = false;
                        _itemManager.readyItemCount--;
                        _itemManager.AllReadyItems.Remove(this);
                        Destroy(gameObject);
                        tapping = false;
                    }
                }
                // Updated on every press while the item is armed, so the gap is measured from the
                // latest press.
                LastTap = Time.time;
            }
        }
    }

    IEnumerator SingleTap()
    {
        yield return new WaitForSeconds(tapTime);
        // If no second press came within tapTime, the item is disarmed and needs a new failed
        // click to arm again.
        if (tapping)
        {
			Debug.Log("SingleTap == "+name);
            tapping = false;
            isClicked=false;
        }
    }

    //****************tapping triggger END*********

    public void SetItems(int recipe_num, ItemManager _manager)
    {
        _itemManager = _manager;
        recipe_item = recipe_num;
    }

    public void ADDToppingShow()
    {
        transform.GetChild(1).gameObject.SetActive(true);
    }

    //*********matching Order

    void OnMouseDown()
    {
        if (_gameManager.IsPointerOverUIObject() == false)
        {
            // During the tutorial an item can be served only at tutorial step 5, and a failed
            // click does not arm it for discarding.
            if (PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                if (_tutorialScript.tutorialCount == 5)
                {
                    _tutorialScript.ParentDisable();
                    if (!isMatch && _customerManager.OrderMatching(recipe_item, this.gameObject))
                    {
                        isMatch = true;
                        _itemManager.readyItemSlotBool[this.Index_Num] = false;
                        _itemManager.readyItemCount -= 1;
                        _itemManager.AllReadyItems.Remove(this);
                        Destroy(gameObject, 0.4f);
                    }
                }
            }
            else
            {
                if (!isMatch && _customerManager.OrderMatching(recipe_item, this.gameObject))
                {
                    isMatch = true;
                    _itemManager.readyItemSlotBool[this.Index_Num] = false;
                    _itemManager.readyItemCount -= 1;
                    _itemManager.AllReadyItems.Remove(this);
                    Destroy(gameObject, 0.4f);
                }
                else
                {
                    isClicked = true;
                    StartCoroutine(bubbleAnim(this.gameObject));
                }
            }
        }
    }

    //**********matching Order END************

    //*************bubble test**********
    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3((currentScale.x + 0.1f), (currentScale.y + 0.1f), 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1f), "easeType", iTween.EaseType.linear,
            "ignoretimescale", true));
    }
}
