/*
 * Spawns patty objects into up to three fixed stove slots, gives each one its CookedSteakManager
 * and slot index, and bounces it in from 0.8 scale.
 */
using UnityEngine;

public class SteakItemManagerScript : MonoBehaviour
{
    public CookedSteakManager _cookedSteakManager;

    public Vector3[] points;
    public int itemCount;
    public GameObject ItemPref;
    public bool[] itemSlotBool;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void pattyInstantiate()
    {
        GameObject objClone = Instantiate(ItemPref);
        // Passing false keeps the prefab's local transform relative to this object instead of its
        // world placement.
        objClone.transform.SetParent(this.gameObject.transform, false);
        bubbleAnim(objClone);

        SteakCookedScript script = objClone.GetComponent<SteakCookedScript>();
        script.setManager(_cookedSteakManager);

        // Takes the first free slot of the three. If all are taken, the patty keeps the prefab's
        // position and neither the slots nor the count change.
        for (int i = 0; i < 3; i++)
        {
            if (itemSlotBool[i] == false)
            {
                itemSlotBool[i] = true;
                objClone.transform.localPosition = points[i];
                script.PositionNum = i;
                script.arrayIndex = i;
                itemCount++;
                break;
            }
        }
    }


    public void readyBunCheck(GameObject obj,int item)
    {
    }

    void bubbleAnim(GameObject obj)
    {
        obj.transform.localScale = Vector3.one * 0.8f;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1, 1), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
    }
}
