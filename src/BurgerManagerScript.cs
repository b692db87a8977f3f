/*
 * Holds the buns being assembled. bunInstantiate spawns a bun, places it in the first free slot
 * and counts it, and addTopping hands a topping to the buns in the order they were added. bunCount
 * is read by BunSelectionScript to limit how many buns can be added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BurgerManagerScript : MonoBehaviour {
    public List<ReadyBunScript> AllReadyBunItems = new List<ReadyBunScript>();
    /// <summary>
    /// Slot positions, paired by index with BunSlotBool. BunSlotBool must be at least as long as
    /// points.
    /// </summary>
    public Vector3[] points;
    public int bunCount;
    
    public GameObject BurgerPrefs;
    public bool[] BunSlotBool;
	// Use this for initialization
	void Start () {	
	}

    /// <summary>
    /// instantiate the side burger bun
    /// </summary>
    public void bunInstantiate()
    {
        // The bun is parented and added to the list before a slot is looked for. Parenting with
        // false keeps its local transform values.
        GameObject tempBun = Instantiate(BurgerPrefs);
        tempBun.transform.SetParent(transform, false);
        ReadyBunScript bunScript = tempBun.GetComponent<ReadyBunScript>();
        bunScript.SetItems(this);
        AllReadyBunItems.Add(bunScript);
        // Claims the lowest free slot. For example, with slots 0 and 2 taken, the bun goes to
        // points[1] and gets Index_Num 1.
        for (int i = 0; i < points.Length; i++)
        {
            if (BunSlotBool[i] == false)
            {
                BunSlotBool[i] = true;
                tempBun.transform.localPosition = points[i];
                bunScript.Index_Num = i;
                StartCoroutine(bubbleAnim(tempBun.gameObject));
                bunCount++;
                break;
            }
        }
    }
   

    /// <summary>
    /// Tries each bun in list order and stops at the first whose AddBurgerTopping returns true.
    /// With no buns, nothing happens.
    /// </summary>
    public void addTopping(int toppingNum)
    {
        if (AllReadyBunItems.Count > 0)
        {
            for (int i = 0; i < AllReadyBunItems.Count; i++)
            {
                ReadyBunScript tempReady = AllReadyBunItems[i];
                if (tempReady.AddBurgerTopping(toppingNum))
                {                   
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Grows the bun by 0.1 over its current scale, then returns it. For example, 1 becomes 1.1 and
    /// then 1 again. The z scale is set to 1 in both steps.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
