/*
 * Drives one upgradable shop item: its level, saved under PrefKey, selects the price, picture and
 * coin and timer stats shown, and a purchase spends coins and raises that level. Start hides or
 * locks the item based on the recipe category limit read through LevelTaskReadXml and on the
 * current level, then fills the labels. PurchasingPopupActive opens the item panel with either an
 * upgrade or a find-coins choice, or else a locked message. ItemsPurchased spends the coins,
 * closes the popup and advances the level, marking the item complete at the last step, with popups
 * shown and hidden through the shared SelectionScript.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Xml.Serialization;

public class ItemsPurchasedScript: MonoBehaviour {
	public SelectionScript _selectionScript;
	LevelTaskReadXml _ReadFileXml;
	public bool timeExist;
	public Text currentCoinsText, upgradeCoinsText, currentTimerText, upgradeTimerText;
	public string PrefKey;
	public Sprite[] ItemsSprite;
	public GameObject NeededCoins, FullPurcahsed, ItemPanel, upgradeButton, moreCoinsText, findButton, CoinsEarn, TotalEarned;
	public Image itemObject;
	public int unlockAtLevel, CurrentRecipesLimit, purchasingLimit, limitRecipe;
	public GameObject unlockItems, lockItems;
	public Text LockText;
	public bool isDonutStove;
	public bool coinExist=true;
	int coinsIndex;
	/// <summary>
	/// These arrays are indexed by the saved level, so each needs at least purchasingLimit entries.
	/// With the defaults, level 0 shows price 500, coins going from 2 to 4, and time going from 13
	/// to 10.
	/// </summary>
	public int[] PurchasingCoinsArray = {500,550}, currentCoinsGot ={2,4}, upgradeCoinsGot ={4,6}, currentTimerGot ={13, 10}, upgradeTimerGot ={10,7};
	void Start () {
		_ReadFileXml = FindObjectOfType<LevelTaskReadXml> ();
		// A key that was never saved reads 0, the first level.
		coinsIndex = PlayerPrefs.GetInt (PrefKey);
		limitRecipe = _ReadFileXml.ReadRecipeCategoryLimit();
		unlockItems.SetActive (false);
		// Level gating applies only while the category limit is below CurrentRecipesLimit.
		// Otherwise the item is unlocked whatever the current level is.
		if (limitRecipe < CurrentRecipesLimit) {
			if (GameManagerScript.currentLevel >= unlockAtLevel) {
				CoinsAndSpritesSet ();
			} else{
				lockItems.SetActive (true);
			}
		} else {
			CoinsAndSpritesSet ();
		}
	}
	void CoinsAndSpritesSet(){ 
		unlockItems.SetActive (true);
		// Below the limit, the next purchase is shown; at the limit, the last sprite is shown as
		// fully bought. Donut stoves store 4 as their finished level instead of purchasingLimit,
		// so they need their own check.
		if (coinsIndex < purchasingLimit) {
			NeededCoins.GetComponent<Text> ().text = PurchasingCoinsArray [coinsIndex].ToString ();
			itemObject.sprite = ItemsSprite [coinsIndex];
			if (coinExist) {
				currentCoinsText.text = currentCoinsGot [coinsIndex].ToString ();
				upgradeCoinsText.text = upgradeCoinsGot [coinsIndex].ToString ();
			}
			if (timeExist) {
				currentTimerText.text = currentTimerGot [coinsIndex].ToString ();
				upgradeTimerText.text = upgradeTimerGot [coinsIndex].ToString ();
			}
		} else if (isDonutStove && coinsIndex == 4) {
			itemObject.sprite = ItemsSprite [purchasingLimit-1];
			NeededCoins.SetActive (false);
			FullPurcahsed.SetActive (true);
		}else if (coinsIndex == purchasingLimit) {
			itemObject.sprite = ItemsSprite [purchasingLimit-1];
			NeededCoins.SetActive (false);
			FullPurcahsed.SetActive (true);
		}
	}
	public void PurchasingPopupActive(){
		if (limitRecipe < CurrentRecipesLimit) {
			if (GameManagerScript.currentLevel >= unlockAtLevel) {
				unlockItemMethod ();
			} else {
				// The level shown is one less than unlockAtLevel, for example unlockAtLevel 5
				// reads "Complete Level 4", because currentLevel must reach unlockAtLevel.
				LockText.text = "Complete Level " + (unlockAtLevel - 1) + " to unlock";
				_selectionScript.LockPopupActive ();
			}
		} else {
			unlockItemMethod ();
		}
	}
	void unlockItemMethod(){
		ItemPanel.SetActive (true);
		if (isDonutStove && coinsIndex==4) {
			upgradeButton.SetActive (false);
			findButton.SetActive (false);
			moreCoinsText.SetActive (false);
			CoinsEarn.SetActive (false);
			TotalEarned.SetActive (true);
		}else if (coinsIndex == purchasingLimit) {
			upgradeButton.SetActive (false);
			findButton.SetActive (false);
			moreCoinsText.SetActive (false);
			CoinsEarn.SetActive (false);
			TotalEarned.SetActive (true);
		} else {
			// Shortfall example: a price of 550 with 300 coins shows "Need 250 more coins".
			int currentCoins= PlayerPrefs.GetInt("totalCoins");
			if (currentCoins >= PurchasingCoinsArray [coinsIndex]) {
				upgradeButton.SetActive (true);
				findButton.SetActive (false);
				moreCoinsText.SetActive (false);
			} else {
				upgradeButton.SetActive (false);
				findButton.SetActive (true);
				moreCoinsText.SetActive (true);
				moreCoinsText.GetComponent<Text> ().text = "Need " + (PurchasingCoinsArray [coinsIndex]-currentCoins) + " more coins";
			}
		}
		_selectionScript.purchasePopup ();
	}
	public void FindButton(){
		_selectionScript.purchasePopupClose ();
		// Both coroutines run together after the popup close call: the panel hides at 0.3 s and
		// the store closes at 0.35 s.
		StartCoroutine (delayItemOff());
		StartCoroutine (delayFindButton ());
	}
	IEnumerator delayFindButton(){
		yield return new WaitForSeconds (0.35f);
		_selectionScript.closeStoreFromFind ();
	}
	public void PurchasingPopupDeActive(){
		_selectionScript.purchasePopupClose ();
		StartCoroutine (delayItemOff());
	}
	IEnumerator delayItemOff(){
		yield return new WaitForSeconds (0.3f);
		ItemPanel.SetActive (false);
	}
	public void ItemsPurchased(){
		int currentCoins= PlayerPrefs.GetInt("totalCoins");
		// With too few coins the call does nothing and shows no message.
		if (currentCoins >= PurchasingCoinsArray [coinsIndex]) {
			PlayerPrefs.SetInt ("totalCoins", currentCoins - PurchasingCoinsArray [coinsIndex]);
			_selectionScript.setTotalCoins ();
			PurchasingPopupDeActive ();
			// The level is raised before saving. The sprite shows index coinsIndex - 1, the item
			// just bought, while the price and stats show the next level. For example, buying at
			// level 0 with purchasingLimit 2 saves 1, shows sprite 0 and shows price 550.
			if (coinsIndex < purchasingLimit - 1) {
				coinsIndex++;
				NeededCoins.GetComponent<Text> ().text = PurchasingCoinsArray [coinsIndex].ToString ();
				itemObject.sprite = ItemsSprite [coinsIndex - 1];
				PlayerPrefs.SetInt (PrefKey, coinsIndex);
				if (coinExist) {
					currentCoinsText.text = currentCoinsGot [coinsIndex].ToString ();
					upgradeCoinsText.text = upgradeCoinsGot [coinsIndex].ToString ();
				}
				if (timeExist) {
					currentTimerText.text = currentTimerGot [coinsIndex].ToString ();
					upgradeTimerText.text = upgradeTimerGot [coinsIndex].ToString ();
				}
			} else if (coinsIndex == purchasingLimit - 1) {
				if (isDonutStove) {
					coinsIndex = 4;
				} else {
					coinsIndex++;
				}
				PlayerPrefs.SetInt (PrefKey, coinsIndex);
				NeededCoins.SetActive (false);
				FullPurcahsed.SetActive (true);
				CoinsEarn.SetActive (false);
				TotalEarned.SetActive (true);
			}
		}
	}
}
