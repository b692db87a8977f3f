/*
 * Spawns ready pasta plates into fixed slots and keeps them in AllReadyPastaItems. Sauce and
 * topping requests from other scripts walk that list in order. pastaCount and PastaSlotBool track
 * which slot positions are taken.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PastaManagerScript : MonoBehaviour {
    public Vector3[] points;
    public int pastaCount;
    public GameObject PastaPrefs;
    public bool[] PastaSlotBool;
    public List<ReadyPastaScript> AllReadyPastaItems = new List<ReadyPastaScript>();

    // Use this for initialization
    void Start () {
		
	}
    /// <summary>
    /// The plate is added to the list before a slot is looked for. Each plate takes the first free
    /// slot, and its index is stored as Index_Num.
    /// </summary>
    public void pastaInstantiate()
    {
        GameObject pasta = Instantiate(PastaPrefs);
        pasta.transform.SetParent(transform, false);
        ReadyPastaScript _item = pasta.GetComponent<ReadyPastaScript>();
        _item.SetItems(this);
        AllReadyPastaItems.Add(_item);
        for(int i =0; i< points.Length; i++)
        {
            if (!PastaSlotBool[i])
            {
                PastaSlotBool[i] = true;
                pasta.transform.localPosition = points[i];
                _item.Index_Num = i;
                StartCoroutine(bubbleAnim(pasta.gameObject));
                pastaCount++;
                break;
            }
        }
    }

    /// <summary>
    /// Offers the topping to each plate in list order and stops at the first whose AddBurgerTopping
    /// returns true, so the oldest plate that accepts it gets it.
    /// </summary>
    public void addTopping(int toppingNum)
    {
        if(AllReadyPastaItems.Count > 0)
        {
            for(int i = 0; i < AllReadyPastaItems.Count; i++)
            {
                ReadyPastaScript addtop = AllReadyPastaItems[i];
                if (addtop.AddBurgerTopping(toppingNum))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Grows the object 0.1 above its current scale and then back, so it also works for prefabs not
    /// at scale 1.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

    }
}
