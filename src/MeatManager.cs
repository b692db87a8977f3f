/*
 * Keeps track of the cooking slots and the ready-item slots for the meat station. A call to
 * meatInstantiate puts a cooking item into the first free cooking slot. When the item is done,
 * readyMeatInstantiate frees that cooking slot and moves a ready item into the first free ready
 * slot. The new ready item is also added to AllReadyItems, where addTopping later finds it.
 * MeatReadyScript clears readyMeatSlotBool and readyMeatCount, and removes list entries, when an
 * item is served or thrown away, so this class and MeatReadyScript share that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MeatManager : MonoBehaviour
{
	/*	//Cooked Item List
	 	0 = Burger
	 	1 = Pizza
	 	2 = Panini_1
	 	3 = Panini_2
	 	4 = Burger_Cucumber
	 	5 = Burger_Chilli
	 	6 = Burger_Onion
	 	7 = Burger_Cucumber_Onion

	 	8 = Panini_1_Onion
	 	9 = Panini_1_Cucumber
	 	10 = Panini_2_Onion
	 	11 = Panini_2_Cucumber
	 
	 	12 = Pizza_Chilli
	*/

	//Making Meat Here
	//1) Burger

	//2) Pizza

	//3) Panini
	//	3.1) Panini_1
	//	3.2) Panini_2

	public Vector3[] points;

	/// <summary>
	/// Ready slot positions. They are indexed by the same loop bound, totalSlots, as
	/// readyMeatSlotBool, so both arrays need at least totalSlots entries.
	/// </summary>
	public Vector3[] readyItemsPoints;

	public GameObject meatPrefab;

	public GameObject readyMeatPrefab;

	public GameObject readyMeatItemsParent;

	/// <summary>
	/// Number of cooking slots in use. It goes up only when meatInstantiate finds a free slot and
	/// goes down in readyMeatInstantiate.
	/// </summary>
	public int meatCount;

	public int readyMeatCount;

	public int totalSlots;

	public bool[] meatSlotBool;

	public bool[] readyMeatSlotBool;

	/// <summary>
	/// Ready items in the order they were created. addTopping scans this list from the front, and
	/// each MeatReadyScript removes itself when it leaves.
	/// </summary>
	public List<MeatReadyScript> AllReadyItems = new List<MeatReadyScript>();

	void Start()
	{

	}

	public void meatInstantiate(int itemNum)
	{
		GameObject meatPrefabObject;
		meatPrefabObject = Instantiate(meatPrefab);
		meatPrefabObject.transform.SetParent(this.gameObject.transform, false);
		StartCoroutine(bubbleAnim(meatPrefabObject));
		MeatCookedScript script = meatPrefabObject.GetComponent<MeatCookedScript>();
		// If every slot is taken, the object is still created and parented, but it keeps the
		// prefab's position, PositionNum is left unset and meatCount does not change.
		for (int i = 0; i < totalSlots; i++)
		{
			if (meatSlotBool[i] == false)
			{
				meatSlotBool[i] = true;
				meatPrefabObject.transform.localPosition = points[i];
				script.PositionNum = i;
				meatCount++;
				break;
			}
		}
	}
	/// <summary>
	/// Frees cooking slot pos_index before placing the new item. SetItems has to run before the
	/// item is clicked, because serving and discarding go through its MeatManager reference.
	/// </summary>
	public void readyMeatInstantiate(int itemNum, int pos_index, int recipe_Num)
	{
		meatCount--;

		meatSlotBool[pos_index] = false;

		GameObject readyMeatPrefabObject;
		readyMeatPrefabObject = Instantiate(readyMeatPrefab);
		readyMeatPrefabObject.transform.SetParent(this.readyMeatItemsParent.transform, false);
		MeatReadyScript script = readyMeatPrefabObject.GetComponent<MeatReadyScript>();
		script.SetItems(recipe_Num, this);
		AllReadyItems.Add(script);
		
		for (int i = 0; i < totalSlots; i++)
		{
			if (readyMeatSlotBool[i] == false)
			{
				readyMeatSlotBool[i] = true;
				readyMeatPrefabObject.transform.localPosition = readyItemsPoints[i];
				script.Index_Num = i;
				// The scale depends on how many ready items already exist, not on the slot index.
				// Counts of 0, 1 and 2 give scales of 1.0, 0.9 and 0.8.
				readyMeatPrefabObject.transform.localScale = Vector3.one * (1- (0.1f) * readyMeatCount);
				readyMeatCount++;
				// Started after the scale is set, so the bounce returns the item to its reduced
				// scale.
				StartCoroutine(bubbleAnim(readyMeatPrefabObject.gameObject));
				break;
			}
		}
	}

	/// <summary>
	/// With Type 1, toppingNum 1 adds cucumber and 2 adds onion. Type 2 adds chilli whatever
	/// toppingNum is. Each break means only the first item that lacks the topping gets it. Cucumber
	/// alone gives recipe 4, onion alone gives 6, and both give 7; chilli gives 5.
	/// </summary>
	public void addTopping(int Type, int toppingNum)
	{
		if (AllReadyItems.Count > 0)
		{
			for (int i = 0; i < AllReadyItems.Count; i++)
			{
				MeatReadyScript readyItem = AllReadyItems[i];

				Debug.Log("Type == " + Type + "topping num == " + toppingNum);
				if (Type == 1)
				{
					if (toppingNum == 1 && readyItem.isCucumberExist == false)
					{
						readyItem.isCucumberExist = true;
						// For Type 1, child 1 is the cucumber visual and child 2 is the onion
						// visual. The chilli branch also uses child 1.
						readyItem.transform.GetChild(1).gameObject.SetActive(true);
						if (readyItem.isOnionExist == true)
							readyItem.recipe_item = 7;
						else
							readyItem.recipe_item = 4;

						break;
					}
					else if (toppingNum == 2 && readyItem.isOnionExist == false)
					{
						readyItem.isOnionExist = true;
						readyItem.transform.GetChild(2).gameObject.SetActive(true);
						if (readyItem.isCucumberExist == true)
							readyItem.recipe_item = 7;
						else
							readyItem.recipe_item = 6;

						break;
					}
				}
				else if (Type == 2 && readyItem.isChilliExist == false)
				{
					readyItem.isChilliExist = true;
					readyItem.transform.GetChild(1).gameObject.SetActive(true);

					readyItem.recipe_item = 5;
					break;
				}
			}
		}
	}


	IEnumerator bubbleAnim(GameObject obj)
	{
		Vector3 currentScale = obj.transform.localScale;
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}

}
