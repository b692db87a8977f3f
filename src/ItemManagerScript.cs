/*
 * Tracks three stove slots for patties. pattyInstantiate creates a patty and places it in the
 * first free slot. readyBunCheck moves a cooked patty onto the first bun that has none. That frees
 * the slot and removes the patty.
 */
using UnityEngine;

public class ItemManagerScript : MonoBehaviour
{
    public BurgerManagerScript _burgerManager;
    public Vector3[] points;
    public int itemCount = 0;
    public GameObject ItemPref;
    public bool[] itemSlotBool;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void pattyInstantiate()
    {
        GameObject _item = Instantiate(ItemPref);
        // Passing false keeps the prefab's local transform relative to this manager.
        _item.transform.SetParent(transform, false);
        bubbleAnim(_item);
        ItemCookedScript _itemCook = _item.GetComponent<ItemCookedScript>();

        // Takes the first free of three slots. If all are taken, the patty keeps its prefab
        // position, gets no slot, and itemCount is unchanged.
        for (int i = 0; i < 3; i++)
        {
            if (!itemSlotBool[i])
            {
                itemSlotBool[i] = true;
                _item.transform.localPosition = points[i];

                _itemCook.PositionNum = i;
                _itemCook.arrayIndex = i;
                itemCount++;
                break;
            }
        }
    }
    /// <summary>
    /// Scans the burger manager's ready buns in list order and gives the patty to the first without
    /// one. If every bun already has a patty, nothing happens and the patty stays on the stove.
    /// </summary>
    public void readyBunCheck(GameObject obj, int item)
    {
        if (_burgerManager.AllReadyBunItems.Count > 0)
        {
            for (int i = 0; i < _burgerManager.AllReadyBunItems.Count; i++)
            {
                if (!_burgerManager.AllReadyBunItems[i].isPattyExist)
                {
                    _burgerManager.AllReadyBunItems[i].isPattyExist = true;
                    _burgerManager.AllReadyBunItems[i].setBurgerType(item);
                    int _postionIndex = obj.GetComponent<ItemCookedScript>().arrayIndex;
                    itemSlotBool[_postionIndex] = false;
                    itemCount--;

                    bubbleAnim(_burgerManager.AllReadyBunItems[i].gameObject);
                    Destroy(obj.gameObject);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Starts the object at 80% size and bounces it back to full size over 0.2 s.
    /// </summary>
    void bubbleAnim(GameObject obj)
    {
        obj.transform.localScale = Vector3.one * 0.8f;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
    }
}
