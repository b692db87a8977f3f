/*
 * Tracks donuts on the stove and finished donuts. donutInstantiate puts a new donut in the first
 * free of four stove slots. readyDonutInstantiate frees that stove slot, spawns a finished donut
 * in the first free ready slot and adds it to AllReadyItems. addTopping1 and addTopping2 walk
 * AllReadyItems in order and apply the topping to the first eligible donut. The slot flags,
 * counters and list are shared with ReadyDonutScript, which clears them when a donut is served or
 * discarded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DonutManagerScript : MonoBehaviour
{
    private DonutManagerScript _donutManager;
    public Vector3[] points;

    public int donutCount;
    public GameObject donutPrefab;
    /// <summary>
    /// One flag per stove slot, true while a donut occupies it; donutInstantiate reads indices 0 to
    /// 3, so this array needs at least four entries.
    /// </summary>
    public bool[] donutSlotBool;

    public Vector3[] readyItemsPoints;
    public GameObject[] readyDonutPrefab;
    public GameObject readyDonutItemsParent;
    public List<ReadyDonutScript> AllReadyItems = new List<ReadyDonutScript>();

    public int readyDonutCount;
    public int totalSlots;
    /// <summary>
    /// One flag per ready slot, scanned up to totalSlots; readyItemsPoints must have at least
    /// totalSlots entries too.
    /// </summary>
    public bool[] readyDonutSlotBool;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void donutInstantiate()
    {
        GameObject donutObj = Instantiate(donutPrefab);
        donutObj.transform.SetParent(transform, false);
        StartCoroutine(bubbleAnim(donutObj));

        DonutCookedScript _donutCooked = donutObj.GetComponent<DonutCookedScript>();
        // Takes the lowest free slot. If all four slots are taken, the donut is still created, but
        // it keeps the prefab position, gets no slot, and donutCount is not raised.
        for (int i = 0; i < 4; i++)
        {
            if (donutSlotBool[i] == false)
            {
                donutSlotBool[i] = true;
                donutObj.transform.localPosition = points[i];
                _donutCooked.PositionNum = i;
                _donutCooked.arrayIndex = i;
                donutCount++;
                break;
            }
        }
    }

    /// <summary>
    /// Grows the object by 0.1 on x and y over 0.1 seconds, then returns it to the scale read at
    /// the start over 0.02 seconds; both tweens ignore the time scale.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale;
        currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

    public void readyDonutInstantiate(int pos_index,int recipe_Num)
    {
        donutCount--;
        donutSlotBool[pos_index] = false;
        //********************* Instantiate Ready Donut Object

        int readySlotIndex = -1;

        // If no ready slot is free, readySlotIndex stays -1 and the array lookups below fail.
        for (int i = 0; i < totalSlots; i++)
        {
            if (readyDonutSlotBool[i] == false)
            {
                readyDonutSlotBool[i] = true;
                readySlotIndex = i;
                break;
            }
        }

        // Even slots use prefab 0 and odd slots use prefab 1; for example, slot 3 gives 3 % 2 = 1.
        int num = readySlotIndex % 2;

        GameObject readyDonutObj = Instantiate(readyDonutPrefab[num]);
        readyDonutObj.transform.SetParent(readyDonutItemsParent.transform, false);

        ReadyDonutScript _readyDonut = readyDonutObj.GetComponent<ReadyDonutScript>();
        _readyDonut.Index_Num = readySlotIndex;
        readyDonutObj.transform.localPosition = readyItemsPoints[readySlotIndex];
        readyDonutCount++;

        // Slots 2 and above are drawn at 0.8 scale; bubbleAnim then pulses around that scale
        // because it reads the current scale first.
        if (readySlotIndex > 1)
        {
            readyDonutObj.transform.localScale = new Vector3(0.8f,0.8f,1);
        }

        AllReadyItems.Add(_readyDonut);
        StartCoroutine(bubbleAnim(readyDonutObj.gameObject));


    }

    public void addTopping1(int Topping_ID)
    {
        for(int i = 0; i < AllReadyItems.Count; i++)
        {
            if(AllReadyItems[i].topping1Bool == false)
            {
                AllReadyItems[i].topping1Bool = true;
                // recipe_item becomes Topping_ID + 3 after a first topping and Topping_ID + 5
                // after a second, replacing the default of 1. For example, topping 1 gives recipe
                // 4, and a matching second topping then gives 6. This is the value passed to
                // OrderMatching.
                AllReadyItems[i].recipe_item = Topping_ID + 3;
                StartCoroutine(bubbleAnim(AllReadyItems[i].gameObject));
                AllReadyItems[i].ADDToppingShow1(Topping_ID);
                break;
            }
        }
    }

    public void addTopping2(int Topping_ID)
    {
        for (int i = 0; i < AllReadyItems.Count; i++)
        {
            // A second topping goes only on a donut whose first topping has the same ID, and each
            // donut takes at most one second topping.
            if (AllReadyItems[i].topping1Bool == true &&AllReadyItems[i].topping1Num == Topping_ID&& AllReadyItems[i].topping2Bool == false)
            {
                AllReadyItems[i].topping2Bool = true;
                AllReadyItems[i].recipe_item = Topping_ID + 5;
                StartCoroutine(bubbleAnim(AllReadyItems[i].gameObject));
                AllReadyItems[i].ADDToppingShow2(Topping_ID);
                break;
            }
        }
    }
}
