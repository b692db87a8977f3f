/*
 * Keeps up to three cooked steak items on a plate. readyMeatInstatiate checks the item cap and a
 * PlayerPrefs unlock value before creating an item from ItemPref. The new item is placed at the
 * first free slot position in points, and itemSlotBool and itemCount record that the slot is
 * taken. Each new item and the plate get a short scale-up pop.
 */
using UnityEngine;

public class CookedSteakManager : MonoBehaviour {

    public Vector3[] points;

    public int itemCount;
    public GameObject ItemPref;
    public bool[] itemSlotBool;

    public string prefKeyReadyPlate;

	// Use this for initialization
	void Start ()
    {
	
	}

    public void readyMeatInstatiate()
    {
        // The unlock value must be at least the current count. For example, a stored value of 1
        // allows a second item (count 1) but blocks a third (count 2).
        if (itemCount < 3 && (PlayerPrefs.GetInt(prefKeyReadyPlate) >= itemCount))
        {
            itemInstantiate();
            bubbleAnim(this.gameObject);
        }
    }
    public void itemInstantiate()
    {
        GameObject item_Go = Instantiate(ItemPref);

        item_Go.transform.SetParent(this.transform, false);
        bubbleAnim(item_Go);
        ItemCookedScript cookedItem = item_Go.GetComponent<ItemCookedScript>();
        // Only the first three entries of itemSlotBool and points are scanned, so both arrays need
        // at least three elements. The first free slot wins.
        for (int i = 0; i < 3; i++)
        {
            if (!itemSlotBool[i])
            {
                itemSlotBool[i] = true;
               
                item_Go.transform.localPosition = points[i];
                cookedItem.PositionNum = i;
                cookedItem.arrayIndex = i;
                itemCount++;
                break;
            }
        }
    }

    void bubbleAnim(GameObject obj)
    {

        // The tween starts from 0.8 scale and ignores time scale, so the pop also plays while the
        // game is paused.
        obj.transform.localScale = Vector3.one * 0.8f;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));

    }
}
