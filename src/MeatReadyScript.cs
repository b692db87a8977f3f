/*
 * Controls one ready item that the player either serves or throws away. Clicking it offers
 * recipe_item to CustomersManager.OrderMatching. On a match, it frees its ready slot in
 * MeatManager, leaves AllReadyItems and is destroyed after 0.4 s. Outside the tutorial, a click
 * with no match sets isClicked, and Update then treats a second press within tapTime as a discard.
 * During the tutorial, only step 5 can serve.
 */
using UnityEngine;
using System.Collections;

public class MeatReadyScript : MonoBehaviour
{
	/*	//Toppings
	 *  1: Cucumber
	 *  2: onion
	 */
	public MeatManager _meatManager;

	public GameManagerScript _gameManager;
	TutorialScript _tutorialScript;
	public int Index_Num;

	public int recipe_item;

	public bool toppingBool;

	public bool isOnionExist;
	public bool isCucumberExist;
	public bool isChilliExist;

	CustomersManager _customerManager;

	public bool tapping;

	public float LastTap;

	public float tapTime = 0.3f;

	public bool isClicked;

	/// <summary>
	/// Blocks a second OrderMatching call during the 0.4 s before the object is destroyed.
	/// </summary>
	bool isMatch;
	void Start()
	{
		_customerManager = FindObjectOfType<CustomersManager>();
		_gameManager = FindObjectOfType<GameManagerScript>();
		_tutorialScript = FindObjectOfType<TutorialScript>();
	}

	/// <summary>
	/// Checks for the mouse press anywhere on screen while isClicked is set. The first press opens
	/// the tap window, and a later press less than tapTime after LastTap discards the item. With
	/// tapTime 0.3, presses at 1.0 s and 1.2 s are 0.2 s apart and trigger the discard.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (isClicked)
			{
				if (tapping)
				{
					if ((Time.time - LastTap) < tapTime)
					{
						isClicked = false;
						_gameManager.dustBinAnim(transform.position);
						_meatManager.readyMeatSlotBool[Index_Num] = false;
						_meatManager.readyMeatCount--;
						_meatManager.AllReadyItems.Remove(this);
						Destroy(this.gameObject);
						tapping = false;
					}
				}
				else
				{
					tapping = true;
					StartCoroutine(SingleTap());
				}
				// Updated on every press while isClicked is set, so the interval is always
				// measured from the most recent press.
				LastTap = Time.time;
			}
		}
	}
	/// <summary>
	/// If no second press comes within tapTime, both flags are cleared, and the item has to be
	/// clicked again before a discard is possible.
	/// </summary>
	IEnumerator SingleTap()
	{
		yield return new WaitForSeconds(tapTime);
		if (tapping)
		{
			Debug.Log("SingleTap == " + this.name);
			tapping = false;
			isClicked = false;
		}
	}
	/// <summary>
	/// Must be called before any click, because serving and discarding both use _meatManager.
	/// </summary>
	public void SetItems(int recipe_num, MeatManager _manager)
	{
		_meatManager = _manager;
		recipe_item = recipe_num;
	}
	public void ADDToppingShow()
	{
		transform.GetChild(1).gameObject.SetActive(true);
	}

	void OnMouseDown()
	{
		if (!_gameManager.IsPointerOverUIObject())
		{
			if (PlayerPrefs.GetInt("TutorialDone") == 0)
			{
				if (_tutorialScript.tutorialCount == 5)
				{
					_tutorialScript.ParentDisable();
					if (!isMatch && _customerManager.OrderMatching(recipe_item, this.gameObject))
					{
						isMatch = true;
						_meatManager.readyMeatSlotBool[Index_Num] = false;
						_meatManager.readyMeatCount -= 1;
						_meatManager.AllReadyItems.Remove(this);
						Destroy(this.gameObject, 0.4f);
					}
				}
			}
			else
			{
				// Once the tutorial is done, a failed match arms the double-tap discard. The
				// tutorial branch never arms it.
				if (!isMatch && _customerManager.OrderMatching(recipe_item, this.gameObject))
				{
					isMatch = true;
					_meatManager.readyMeatSlotBool[Index_Num] = false;
					_meatManager.readyMeatCount -= 1;
					_meatManager.AllReadyItems.Remove(this);
					Destroy(this.gameObject, 0.4f);
				}
				else
				{
					isClicked = true;
					StartCoroutine(bubbleAnim(this.gameObject));
				}
			}
		}
	}
	/// <summary>
	/// Grows by 0.1 from the current scale and then returns to it.
	/// </summary>
	IEnumerator bubbleAnim(GameObject obj)
	{
		Vector3 currentScale = obj.transform.localScale;
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}


}
