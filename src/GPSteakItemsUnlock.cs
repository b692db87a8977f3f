/*
 * Restores the look and lock state of a steak-and-fish kitchen once, at scene start, from saved
 * PlayerPrefs upgrade levels. Each ingredient, the juice machine and the soup bowls read an
 * integer level and pick sprite index 0 for level 1 or index 1 for level 2. Dish and stove
 * counters show padlock objects for slots not yet bought, and each stove enables one burn-proof
 * object per owned slot. The juice machine level also activates the extra shake glasses and starts
 * their filling by message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class GPSteakItemsUnlock : MonoBehaviour {
	public SpriteRenderer CucumberImage, BellPepperImage, OnionImage, SteakImage, FishImage, juiceMachine, juiceMachineFront, SoupBowl1, SoupBowl2, SoupBowl3;
	/// <summary>
	/// Each array needs at least two entries, since saved level 2 reads element 1.
	/// </summary>
	public Sprite[] CucumberSprite, BellPepperSprite, OnionSprite, SteakSprite, FishSprite, juiceMachineSprites, juiceMachineFrontSprites, SoupBowlSprites;
	public GameObject SteakDishesLock1, SteakDishesLock2, FishDishesLock1, FishDishesLock2, SteakStoveLock1, SteakStoveLock2, FishStoveLock1, FishStoveLock2, SteakDishes1, SteakDishes2, FishDishes1, FishDishes2,shake1, shake2, shake3,steakSoupPot1, steakSoupPot2, steakSoupPot3, burnProofSteak1, burnProofSteak2, burnProofSteak3, burnProofFish1, burnProofFish2, burnProofFish3;
	LevelTaskReadXml _ReadFileXml;
	public GameObject cucumber, onion, mangoJuice2, BellPepper, kiwiJuice3;
	void Start(){
		_ReadFileXml = FindObjectOfType<LevelTaskReadXml> ();
		itemsEnable ();
		// A level other than 1 or 2, including 0 for a key that was never saved, leaves the sprite
		// assigned in the scene.
		if (PlayerPrefs.GetInt ("SteakCucumber") == 1) {
			CucumberImage.sprite = CucumberSprite [0];	}
		else if(PlayerPrefs.GetInt ("SteakCucumber") == 2) {
			CucumberImage.sprite = CucumberSprite [1];	}

		if (PlayerPrefs.GetInt ("SteakBellPepper") == 1) {
			BellPepperImage.sprite = BellPepperSprite [0];	}
		else if(PlayerPrefs.GetInt ("SteakBellPepper") == 2) {
			BellPepperImage.sprite = BellPepperSprite [1];	}										

		if (PlayerPrefs.GetInt ("SteakOnion") == 1) {
			OnionImage.sprite = OnionSprite [0];	}
		else if(PlayerPrefs.GetInt ("SteakOnion") == 2) {
			OnionImage.sprite = OnionSprite [1];	}	

		if (PlayerPrefs.GetInt ("Steak") == 1) {
			SteakImage.sprite = SteakSprite [0];	}
		else if (PlayerPrefs.GetInt ("Steak") == 2) {
			SteakImage.sprite = SteakSprite [1];	}

		if (PlayerPrefs.GetInt ("Fish") == 1) {
			FishImage.sprite = FishSprite [0];	}
		else if (PlayerPrefs.GetInt ("Fish") == 2) {
			FishImage.sprite = FishSprite [1];	}

		// Level 0 locks and hides both extra plates, and level 1 locks and hides only the second.
		// Any higher value leaves these objects as they are set in the scene.
		if (PlayerPrefs.GetInt ("SteaksDishes") == 0) {
			SteakDishesLock1.SetActive (true);	
			SteakDishesLock2.SetActive (true);
			SteakDishes1.SetActive (false);
			SteakDishes2.SetActive (false);
		} else if (PlayerPrefs.GetInt ("SteaksDishes") == 1) {
			SteakDishesLock2.SetActive (true);
			SteakDishes2.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("FishDishes") == 0) {
			FishDishesLock1.SetActive (true);	
			FishDishesLock2.SetActive (true);
			FishDishes1.SetActive (false);
			FishDishes2.SetActive (false);
		} else if (PlayerPrefs.GetInt ("FishDishes") == 1) {
			FishDishesLock2.SetActive (true);
			FishDishes2.SetActive (false);
		}		

		// Unlike the dishes, the stove ends in a plain else, so any value other than 0 or 1 counts
		// as fully upgraded. Burn-proof objects enabled equal level plus one, for example 1, 2 or
		// 3. Locks are only switched on here, never off.
		if (PlayerPrefs.GetInt ("SteaksStove") == 0) {
			SteakStoveLock1.SetActive (true);	
			SteakStoveLock2.SetActive (true);
			burnProofSteak1.SetActive(true);
		} else if (PlayerPrefs.GetInt ("SteaksStove") == 1) {
			SteakStoveLock2.SetActive (true);
			burnProofSteak1.SetActive(true);
			burnProofSteak2.SetActive(true);
		}  else {
			burnProofSteak1.SetActive(true);
			burnProofSteak2.SetActive(true);
			burnProofSteak3.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("FishStove") == 0) {
			FishStoveLock1.SetActive (true);	
			FishStoveLock2.SetActive (true);
			burnProofFish1.SetActive(true);
		} else if (PlayerPrefs.GetInt ("FishStove") == 1) {
			FishStoveLock2.SetActive (true);
			burnProofFish1.SetActive(true);
			burnProofFish2.SetActive(true);
		} else {
			burnProofFish1.SetActive(true);
			burnProofFish2.SetActive(true);
			burnProofFish3.SetActive(true);
		}
		// Level 1 adds the second glass, and level 2 adds the second and third; the first glass is
		// not touched here. Each glass is activated before SendMessage, because its filling starts
		// a coroutine, which cannot run on an inactive object.
		if (PlayerPrefs.GetInt ("SteakJuiceMachine") == 1) {
			juiceMachine.sprite = juiceMachineSprites [0];

			juiceMachineFront.sprite = juiceMachineFrontSprites [0];
			shake2.SetActive (true);
			shake2.SendMessage ("startJuiceFilling");
		} else if (PlayerPrefs.GetInt ("SteakJuiceMachine") == 2) {
			juiceMachine.sprite = juiceMachineSprites [1];

			juiceMachineFront.sprite = juiceMachineFrontSprites [1];
			shake2.SetActive (true);
			shake2.SendMessage ("startJuiceFilling");
			shake3.SetActive (true);
			shake3.SendMessage ("startJuiceFilling");
		}

		// All three bowls share one sprite, chosen by the saved soup level in the same way as the
		// ingredients.
		if (PlayerPrefs.GetInt ("SteakSoup") == 1) {
			SoupBowl1.sprite = SoupBowlSprites [0];
			SoupBowl2.sprite = SoupBowlSprites [0];
			SoupBowl3.sprite = SoupBowlSprites [0];

		} else if (PlayerPrefs.GetInt ("SteakSoup") == 2) {
			SoupBowl1.sprite = SoupBowlSprites [1];
			SoupBowl2.sprite = SoupBowlSprites [1];
			SoupBowl3.sprite = SoupBowlSprites [1];
		}
	}
	void itemsEnable(){
	}
}
