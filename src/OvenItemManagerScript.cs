/*
 * Places pizzas into up to three oven slots. Each pizza is reparented under this object and given
 * the first free slot's round or square position; that slot's oven image is set to closed and
 * cooking starts. ovenOpenActive swaps a slot's image back to open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OvenItemManagerScript : MonoBehaviour {
    [SerializeField]
    public Vector3[] RoundPizzaPoints;
    public Vector3[] SquarePizzaPoints;
    public int itemCount = 0;
    public bool[] itemSlotBool;
    public GameObject[] ovenOpenImg;
    public GameObject[] ovenCloseImg;
    public List<PizzaSelectedScript> AllReadyPizza = new List<PizzaSelectedScript>();

    void Start () {
	
	}

    public void ovenOpenActive(int n)
    {
        ovenOpenImg[n].SetActive(true);
        // Only the images change; itemSlotBool and itemCount keep their values.
        ovenCloseImg[n].SetActive(false);
    }

    public void pizzaMoveToOven(GameObject pizzaItem)
    {
        pizzaItem.transform.SetParent(transform,false);
        pizzaItem.transform.localScale = Vector3.one;
        StartCoroutine(bubbleAnim(pizzaItem));
        PizzaSelectedScript pizzaItemScript = pizzaItem.GetComponent<PizzaSelectedScript>();
        // The pizza is listed before a slot is found. If all three slots are taken, it stays
        // listed and reparented but is not placed or cooked.
        AllReadyPizza.Add(pizzaItemScript);
        for (int i = 0; i < 3; i++)
        {
            if(!itemSlotBool[i])
            {
                itemSlotBool[i] = true;
                ovenOpenImg[i].SetActive(false);
                ovenCloseImg[i].SetActive(true);
                // recipeType 1 uses the round positions and any other value uses the square ones.
                // Each position array needs at least three entries.
                if (pizzaItemScript.recipeType == 1)
                {
                    pizzaItem.transform.localPosition = RoundPizzaPoints[i];
                }
                else
                {
                    pizzaItem.transform.localPosition = SquarePizzaPoints[i];
                }
                pizzaItemScript.PositionNum = i;
                pizzaItemScript.Index_Oven = i;
                pizzaItemScript.startCooking();
                itemCount++;
                break;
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
