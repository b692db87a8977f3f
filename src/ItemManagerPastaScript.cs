/*
 * Keeps up to three cooked-sauce items in fixed slots and moves a clicked one onto the first ready
 * pasta that has no sauce yet. SauceCount and itemSlotBool track which slots are taken. Items
 * themselves free their slot when they are binned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemManagerPastaScript : MonoBehaviour {
    public PastaManagerScript _pastaManager;
    public Vector3[] points;
    public int SauceCount;
    public GameObject ItemPref;
    public bool[] itemSlotBool;

    // Use this for initialization
    void Start () {
        
	}
    /// <summary>
    /// Takes the first free slot of the first three. The item stores that index as PositionNum and
    /// arrayIndex so the slot can be freed later.
    /// </summary>
    public void sauceInstantiate()
    {
        GameObject pastaItem = Instantiate(ItemPref);
        pastaItem.transform.SetParent(transform, false);
        ItemCookedPastaScript _item = pastaItem.GetComponent<ItemCookedPastaScript>();
        for(int i = 0; i <3; i++)
        {
            if (!itemSlotBool[i])
            {
                itemSlotBool[i] = true;
                pastaItem.transform.localPosition = points[i];
                _item.PositionNum = i;
                _item.arrayIndex = i;
                SauceCount++;
                break;
            }
        }
    }

    /// <summary>
    /// Gives the sauce type to the first ready pasta whose isSauceExist is false, frees the sauce's
    /// slot and destroys it. If every pasta already has sauce, or there is none, the sauce item
    /// stays where it is.
    /// </summary>
    public void readyPastaCheck(GameObject obj, int item)
    {
        if (_pastaManager.AllReadyPastaItems.Count > 0)
        {
            for (int i = 0; i < _pastaManager.AllReadyPastaItems.Count; i++)
            {
                if (!_pastaManager.AllReadyPastaItems[i].isSauceExist)
                {
                    _pastaManager.AllReadyPastaItems[i].isSauceExist = true;
                    _pastaManager.AllReadyPastaItems[i].setPastaType(item);
                    int itemArrayIndex = obj.GetComponent<ItemCookedPastaScript>().arrayIndex;
                    itemSlotBool[itemArrayIndex] = false;
                    SauceCount--;
                    bubbleAnim(_pastaManager.AllReadyPastaItems[i].gameObject);
                    Destroy(obj.gameObject);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Snaps the plate to 0.8 scale and bounces it back to 1 to show the sauce landing.
    /// </summary>
    void bubbleAnim(GameObject obj)
    {
        obj.transform.localScale = Vector3.one * 0.8f;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
    }
}
