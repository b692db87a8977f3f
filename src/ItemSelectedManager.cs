/*
 * Spawns selected base items into slot positions and routes toppings to them. ItemInstantiate
 * builds the prefab for item type 1 or 2, records it in AllReadyItems and places it in the first
 * free slot kept for that type. addTopping and addTopping2 then offer a topping to those items in
 * the order they were added.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemSelectedManager : MonoBehaviour {
    [SerializeField]
    public Vector3[] points;
    public int itemSelectionCount1;
    public int itemSelectionCount2;
    public GameObject[] ItemPrefab;
    public bool[] ItemSelectionSlotBool;
    public GameObject[] parentObject;
    public List<PizzaSelectedScript> AllReadyItems = new List<PizzaSelectedScript>();

    void Start () {
	
	}

    /// <summary>
    /// itemNum must be 1 or 2, because it indexes ItemPrefab and parentObject from zero.
    /// ItemSelectionSlotBool needs at least as many entries as points.
    /// </summary>
    public void ItemInstantiate(int itemNum)
    {
        GameObject myItemObj = Instantiate(ItemPrefab[itemNum-1]);
        myItemObj.transform.SetParent(parentObject[itemNum-1].transform, false);
        PizzaSelectedScript myItemScript = myItemObj.GetComponent<PizzaSelectedScript>();
        myItemScript.SetItems(itemNum);
        AllReadyItems.Add(myItemScript);
        for(int i = 0; i < points.Length; i++)
        {
            if(!ItemSelectionSlotBool[i])
            {
                // Slots alternate by type: item 1 takes indices 0, 2 and 4, and item 2 takes 1, 3
                // and 5. If none of them is free, the item stays in AllReadyItems at its prefab
                // position and no count rises.
                if (i % 2 == itemNum - 1)
                {
                    ItemSelectionSlotBool[i] = true;
                    myItemObj.transform.localPosition = points[i];
                    myItemScript.Index_Num = i;
                    // Integer division shrinks each row: slots 0 and 1 get scale 0.9, slots 2 and
                    // 3 get 0.8, and slots 4 and 5 get 0.7.
                    myItemScript.transform.localScale = Vector3.one * (1f - 0.1f * (1 + i / 2));
                    if (itemNum == 1)
                    {
                        itemSelectionCount1++;
                    }
                    else if (itemNum == 2)
                    {
                        itemSelectionCount2++;
                    }
                    StartCoroutine(bubbleAnim(myItemObj.gameObject));
                    break;
                }
            }
        }
    }

    public void addTopping(int toppingNum)
    {
        if(AllReadyItems.Count > 0)
        {
            for(int i = 0; i < AllReadyItems.Count; i++)
            {
                PizzaSelectedScript item = AllReadyItems[i];
                // The first item that accepts the topping ends the search, so older items are
                // offered it first.
                if(item.pizzaToppingADD(toppingNum))
                {
                    break;
                }
            }
        }
    }

    public void addTopping2(int toppingNum)
    {
        if (AllReadyItems.Count > 0)
        {
            for (int i = 0; i < AllReadyItems.Count; i++)
            {
                PizzaSelectedScript item = AllReadyItems[i];
                if (item.pizzaToppingADD2(toppingNum))
                {
                    break;
                }
            }
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f,
            "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f,
            "scale", new Vector3(currentScale.x, currentScale.y, 1),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
