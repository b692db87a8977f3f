/*
 * Manages one cooking station's slots. ItemInstantiate puts a new cooking item in the first free
 * slot of points and ItemSlotBool. readyItemInstantiate frees that cooking slot and puts a ready
 * item in the first free slot of readyItemsPoints and readyItemSlotBool, recording it in
 * AllReadyItems. addTopping and addCakeTopping walk AllReadyItems in order, give a topping to the
 * first item that can take it, and rewrite that item's recipe_item code. isRoundCake enables the
 * round-cake sprites and the oven door objects. ItemReadyScript and ItemSelection read and change
 * the counts, slot arrays and list directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour
{
    public Vector3[] points;
    public Vector3[] readyItemsPoints;
    public GameObject ItemPrefab;
    public GameObject readyItemPrefab;
    /// <summary>
    /// Number of occupied cooking slots. It rises only when ItemInstantiate finds a free slot and
    /// falls in readyItemInstantiate; ItemSelection caps new items on it.
    /// </summary>
    public int ItemCount;
    /// <summary>
    /// Number of ready items present; it also sets the scale of the next ready item.
    /// </summary>
    public int readyItemCount;
    /// <summary>
    /// Bounds both slot searches, so points, ItemSlotBool, readyItemsPoints and readyItemSlotBool
    /// each need at least this many entries.
    /// </summary>
    public int totalSlots;
    public bool[] ItemSlotBool;
    public bool[] readyItemSlotBool;
    public GameObject readyItemItemsParent;
    public GameObject[] OvenOpen;
    public GameObject[] OvenClose;

    public bool isRoundCake;
    public Sprite[] RoundCakeSpr1;
    public Sprite[] RoundCakeSpr;

    public List<ItemReadyScript> AllReadyItems = new List<ItemReadyScript>();

    void Start()
    {
    }

    //*************cake spiral Sprite control
    public void changeRoundCakeSprite1(GameObject obj, int recipeID)
    {
        // Recipe 2 takes RoundCakeSpr1[0] and recipe 4 takes RoundCakeSpr1[1]. Other IDs, or a
        // station that is not a round cake, keep the prefab sprite.
        if (isRoundCake && recipeID == 2)
        {
            obj.GetComponent<SpriteRenderer>().sprite = RoundCakeSpr1[0];
        }
        else if (isRoundCake && recipeID == 4)
        {
            obj.GetComponent<SpriteRenderer>().sprite = RoundCakeSpr1[1];
        }
    }

    //********cake oven door open close
    public void OvenDoorOpen(int num)
    {
        if (isRoundCake)
        {
            // num is a cooking slot index; hiding the closed door of oven num shows it as open.
            OvenClose[num].SetActive(false);
        }
    }

    public void OvenDoorClose(int num)
    {
        if (isRoundCake)
        {
            OvenClose[num].SetActive(true);
        }
    }
    //*********cake oven door open close END

    //*************instantiation and coroutine on True item in fryer
    public void ItemInstantiate(int itemNum)
    {
        // The object is created and animated before a slot is searched. If every slot is taken, it
        // keeps the prefab position, gets no PositionNum or recipe_num, and ItemCount stays the
        // same.
        GameObject itemObj = Instantiate(ItemPrefab);
        itemObj.transform.SetParent(transform, false);
        StartCoroutine(bubbleAnim(itemObj));
        changeRoundCakeSprite1(itemObj, itemNum);
        CookedItemScript _cookedItemScript = itemObj.GetComponent<CookedItemScript>();
        for (int i = 0; i < totalSlots; i++)
        {
            if (!ItemSlotBool[i])
            {
                ItemSlotBool[i] = true;
                itemObj.transform.localPosition = points[i];
                _cookedItemScript.PositionNum = i;
                _cookedItemScript.recipe_num = itemNum;
                // Slot i and oven i go together, so closing door i marks that oven as busy.
                OvenDoorClose(i);
                ItemCount++;
                break;
            }
        }
    }

    //*************instantiation and coroutine on True item in fryer END !!!
    //**********************cake spiral trigger
    public void changeRoundCakeSprite(GameObject obj, int recipeID)
    {
        if (isRoundCake && recipeID == 2)
        {
            obj.GetComponent<SpriteRenderer>().sprite = RoundCakeSpr[0];
        }
        else if (isRoundCake && recipeID == 4)
        {
            obj.GetComponent<SpriteRenderer>().sprite = RoundCakeSpr[1];
        }
    }

    //*************ready items control
    public void readyItemInstantiate(int itemNum, int pos_index, int recipe_Num)
    {
        // pos_index is the cooking slot being released. Only recipe_Num is passed on to the ready
        // item.
        ItemCount--;
        ItemSlotBool[pos_index] = false;
        GameObject itemObj = Instantiate(readyItemPrefab);
        itemObj.transform.SetParent(readyItemItemsParent.transform, false);
        ItemReadyScript script = itemObj.GetComponent<ItemReadyScript>();
        changeRoundCakeSprite(itemObj, recipe_Num);
        // SetItems gives the ready item this manager, which it uses later to free its slot and
        // leave AllReadyItems.
        script.SetItems(recipe_Num, this);
        AllReadyItems.Add(script);
        for (int i = 0; i < totalSlots; i++)
        {
            if (!readyItemSlotBool[i])
            {
                readyItemSlotBool[i] = true;
                itemObj.transform.localPosition = readyItemsPoints[i];
                script.Index_Num = i;
                // Each ready item already present shrinks the new one by 0.1: with 0 it gets scale
                // 1.0, with 1 it gets 0.9, with 2 it gets 0.8.
                itemObj.gameObject.transform.localScale = Vector3.one * (1 - (0.1f * readyItemCount));
                readyItemCount++;
                // bubbleAnim reads the scale just set, so the pulse centres on the shrunk size.
                StartCoroutine(bubbleAnim(itemObj.gameObject));
                break;
            }
        }
    }


    /// <summary>
    /// Type 1 adds cucumber (toppingNum 1, child 1) or onion (toppingNum 2, child 2). Cucumber
    /// alone gives code 4, onion alone 6 and both 7. Type 2 adds chilli as code 5 on child 1. Items
    /// that already have the topping are skipped, and the first item that takes it ends the loop,
    /// so each call changes at most one item.
    /// </summary>
    public void addTopping(int Type, int toppingNum)
    {
        if (AllReadyItems.Count > 0)
        {
            for (int i = 0; i < AllReadyItems.Count; i++)
            {
                ItemReadyScript _ItemScript = AllReadyItems[i];
                Debug.Log("Type == " + Type + "topping num == " + toppingNum);
                if (Type == 1)
                {
                    if (toppingNum == 1 && !_ItemScript.isCucumberExist)
                    {
                        _ItemScript.isCucumberExist = true;
                        _ItemScript.transform.GetChild(1).gameObject.SetActive(true);
                        if (_ItemScript.isOnionExist)
                        {
                            _ItemScript.recipe_item = 7;
                        }
                        else
                        {
                            _ItemScript.recipe_item = 4;
                        }
                        break;
                    }
                    if (toppingNum == 2 && !_ItemScript.isOnionExist)
                    {
                        _ItemScript.isOnionExist = true;
                        _ItemScript.transform.GetChild(2).gameObject.SetActive(true);

                        if (_ItemScript.isCucumberExist)
                        {
                            _ItemScript.recipe_item = 7;
                        }
                        else
                        {
                            _ItemScript.recipe_item = 6;
                        }
                        break;
                    }
                }
                else if (Type == 2 && !_ItemScript.isChilliExist)
                {
                    _ItemScript.isChilliExist = true;
                    _ItemScript.transform.GetChild(1).gameObject.SetActive(true);
                    _ItemScript.recipe_item = 5;
                    break;
                }
            }
        }
    }

    //********************adding Topping for cake
    public void addCakeTopping(int Type, int toppingNum)
    {
        if (AllReadyItems.Count > 0)
        {
            for (int i = 0; i < AllReadyItems.Count; i++)
            {
                ItemReadyScript _ItemScript = AllReadyItems[i];
                if (Type == 1)
                {
                    if (toppingNum == 1 && !_ItemScript.isHoney)
                    {
                        _ItemScript.isHoney = true;
                        _ItemScript.AddToppingPanCake(0);
                        _ItemScript.recipe_item = 5;
                        break;
                    }
                    if (toppingNum == 2 && _ItemScript.isHoney && !_ItemScript.isHoneyAndBlueberry)
                    {
                        _ItemScript.isHoneyAndBlueberry = true;
                        _ItemScript.AddToppingPanCake(1);
                        _ItemScript.recipe_item = 6;
                        break;
                    }
                }
                else if (Type == 2)
                {
                    // Chocolate turns code 2 into 7 with RoundCakeToppings[0], and code 4 into 8
                    // with [1]. For any other code the flag is still set and the loop ends, but
                    // the sprite and code stay the same.
                    if (toppingNum == 3 && !_ItemScript.isChocolate && !_ItemScript.isStrawberry)
                    {
                        _ItemScript.isChocolate = true;
                        if (_ItemScript.recipe_item == 2)
                        {
                            _ItemScript.recipe_item = 7;
                            _ItemScript.AddToppingRoundCake(0);
                        }
                        else if (_ItemScript.recipe_item == 4)
                        {
                            _ItemScript.recipe_item = 8;
                            _ItemScript.AddToppingRoundCake(1);
                        }
                        break;
                    }
                    // As with chocolate, a strawberry hit ends the loop, so only one item gets it.
                    if (toppingNum == 4 && !_ItemScript.isStrawberry && !_ItemScript.isChocolate)
                    {
                        // Strawberry turns code 2 into 9 with RoundCakeToppings[2], and code 4
                        // into 10 with [3].
                        _ItemScript.isStrawberry = true;
                        if (_ItemScript.recipe_item == 2)
                        {
                            _ItemScript.recipe_item = 9;
                            _ItemScript.AddToppingRoundCake(2);
                        }
                        else if (_ItemScript.recipe_item == 4)
                        {
                            _ItemScript.recipe_item = 10;
                            _ItemScript.AddToppingRoundCake(3);
                        }
                        break;
                    }
                    else if (toppingNum == 5)
                    {
                        Debug.Log("topping -- " + toppingNum + "    --isChocolate"
                        + _ItemScript.isChocolate + "  Spr+chocolate " + _ItemScript.isSprinklesChocolate);
                        // Sprinkles need chocolate codes 7 or 8, giving 12, or strawberry codes 9
                        // or 10, giving 13. The first item that takes them ends the loop; items
                        // without them are passed over.
                        if (_ItemScript.isChocolate && !_ItemScript.isSprinklesChocolate
                            && (_ItemScript.recipe_item == 7 || _ItemScript.recipe_item == 8))
                        {
                            _ItemScript.isSprinklesChocolate = true;
                            _ItemScript.recipe_item = 12;
                            _ItemScript.transform.GetChild(1).gameObject.SetActive(true);
                            break;
                        }
                        else if (_ItemScript.isStrawberry && !_ItemScript.isSprinklesStrawberry)
                        {
                            if (_ItemScript.recipe_item == 9 || _ItemScript.recipe_item == 10)
                            {
                                _ItemScript.isSprinklesStrawberry = true;
                                _ItemScript.recipe_item = 13;
                                _ItemScript.transform.GetChild(1).gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    //*********************adding Topping for cake END

    IEnumerator bubbleAnim(GameObject obj)
    {
        // Grows the object by 0.1 in x and y over 0.1 s, then returns it to the scale read here
        // over 0.02 s.
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3((currentScale.x + 0.1f), (currentScale.y + 0.1f), 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1f), "easeType", iTween.EaseType.linear,
            "ignoretimescale", true));
    }
}
