/*
 * Controls one finished pasta dish. It picks upgrade sprites at start, builds a recipe list as
 * sauce and toppings are added, and serves itself when the customer manager accepts that list; a
 * double tap discards it. Serving and discarding both free its slot in PastaManagerScript,
 * decrement pastaCount and remove it from AllReadyPastaItems before destroying the dish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadyPastaScript : MonoBehaviour {

	public int recipID;
	public bool isReady;
    GameManagerScript _gameManager;
    CustomersManager _customerManager;
	public int Index_Num;
	public PastaManagerScript _pastaManager;
	public bool tapping;
	public float LastTap;
	public float tapTime = 0.3f;

	public bool isClicked;

	public string prefKeyWhiteSauce;
	public string prefKeyRedSauce;
	public string prefKeyPasta;
	public bool isSauceExist;
	public bool isTomatoExist;
	public bool isOlivesExist;
	public bool isHerbalExist;
	public bool isReadyToppig = true;
	public Sprite[] pastaSprites;
	public Sprite[] WhiteSauceSpr; 
	public Sprite[] RedSauceSpr;
	public List<int> recipeList;
	public PastaType _pastaType;

	public enum PastaType
	{
		WhitePasta = 0,
		RedPasta = 1
	}

	bool isMatch = false;

	void Start ()
	{
		_gameManager = FindObjectOfType<GameManagerScript> ();
        _customerManager = FindObjectOfType<CustomersManager>();
		// PlayerPrefs tiers index the sprite arrays directly, so an unset key reads 0 and each
		// array needs an entry at index 0. Children 0 to 2 are the pasta, white sauce and red
		// sauce, and toppings follow at children 3 to 5.
		transform.GetChild(0).GetComponent<SpriteRenderer> ().sprite = pastaSprites [PlayerPrefs.GetInt (prefKeyPasta)];
		transform.GetChild(1).GetComponent<SpriteRenderer> ().sprite = WhiteSauceSpr [PlayerPrefs.GetInt (prefKeyWhiteSauce)];
		transform.GetChild(2).GetComponent<SpriteRenderer> ().sprite = RedSauceSpr [PlayerPrefs.GetInt (prefKeyRedSauce)];
	}

	public void SetItems(PastaManagerScript _manager)
	{
		_pastaManager = _manager;
	}

	void Update ()
	{
		// Once isClicked is set, a press starts a tapTime window, and another press within tapTime
		// of LastTap discards the dish. With tapTime 0.3, presses at 1.00 and 1.20 discard it; a
		// press after 1.30 does nothing, because SingleTap has already disarmed it.
		if(Input.GetMouseButtonDown(0))
		{
			if(isClicked)
			{                                    
				if(!tapping)
				{
					tapping = true;
					StartCoroutine(SingleTap());
				}
				else
				{
					if(Time.time - LastTap < tapTime)
					{
						isClicked = false;      
						_gameManager.dustBinAnim (this.transform.position);
						_pastaManager.PastaSlotBool [Index_Num] = false;
						_pastaManager.pastaCount--;
						_pastaManager.AllReadyPastaItems.Remove (this);
						Destroy (this.gameObject);

						tapping = false;                                    
					}
				}
				LastTap = Time.time;
			}
		}    
	}

	IEnumerator SingleTap()
	{
		yield return new WaitForSeconds(tapTime);
		if (tapping)
		{
			tapping = false;
			isClicked = false;
		}
	}


    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
			// isMatch prevents a second serve during the 0.4-second delay before destruction. A
			// click that does not serve arms the double-tap discard instead.
			if (!isMatch && _customerManager.OrderMatchingWithRecipe (recipeList, this.gameObject)) {
				isMatch = true;
				_pastaManager.PastaSlotBool [Index_Num] = false;
				_pastaManager.pastaCount--;
				_pastaManager.AllReadyPastaItems.Remove (this);
				Destroy (this.gameObject,0.4f);

			} else {
				isClicked = true;
				StartCoroutine (bubbleAnim (this.gameObject));


			}
        }
    }

	public void setPastaType(int num)
	{
		transform.GetChild(num).gameObject.SetActive (true);
		// 1 selects white pasta and records recipe ID 1; any other value selects red pasta and
		// records 2. In both cases child num is shown.
		if (num == 1) //White Pasta
		{
			_pastaType = PastaType.WhitePasta;
			recipeList.Add(1);

		} else
		{
			_pastaType = PastaType.RedPasta;
			recipeList.Add(2);
		}


	}

	public bool AddBurgerTopping(int toppingNum)
	{
		// A topping is accepted only once isSauceExist is set, and each of tomato, olives and
		// herbs at most once. Returning false lets the caller offer the topping to another dish.
		if (isSauceExist && isReadyToppig) {
			if (toppingNum == 1 && !isTomatoExist) {
				isTomatoExist = true;
				isReadyToppig = false;
				AddtoppingToPasta (toppingNum);
				return true;
			} else if (toppingNum == 2 && !isOlivesExist) {
				isOlivesExist = true;
				isReadyToppig = false;
				AddtoppingToPasta (toppingNum);
				return true;
			} else if (toppingNum == 3 && !isHerbalExist) {
				isHerbalExist = true;
				isReadyToppig = false;
				AddtoppingToPasta (toppingNum);
				return true;
			}
		}
		return false;
	}

	void AddtoppingToPasta(int toppingNum)
	{
		transform.GetChild (2 + toppingNum).gameObject.SetActive (true);
		// Topping numbers share the list with the sauce ID, so white pasta with tomato records [1,
		// 1].
		recipeList.Add (toppingNum);
		isReadyToppig = true;
	}



	IEnumerator bubbleAnim(GameObject obj)
	{
		Vector3 currentScale = obj.transform.localScale;
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.1f,
			"scale", new Vector3(currentScale.x + 0.1f,currentScale.y + 0.1f,1),
			"easeType", iTween.EaseType.linear,"ignoretimescale" ,true));

		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time",0.02f,
			"scale", new Vector3(currentScale.x,currentScale.y,1),
			"easeType", iTween.EaseType.linear,"ignoretimescale" ,true));
	}

}
