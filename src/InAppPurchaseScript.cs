/*
 * Runs the shop screen: three tab buttons swap between coin, boost and spoon panels, and the coin
 * and spoon buttons start real-money purchases through GSSInAppPurchases, passing this object so
 * results come back through PurchaseSuccessful or PurchaseFailed. On success the matching SKU adds
 * a fixed amount to the "totalCoins" or "totalSpoons" PlayerPrefs key, refreshes the label and
 * closes the shop popup. Boosts are bought with spoons: each buy takes 100, 50 or 38 spoons and
 * adds 3 to the boost's own PlayerPrefs counter. When the spoon balance is too low, the spoon
 * purchase popup is animated in instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// Implementing IGSSInAppPurchases is what lets the purchase calls below pass this object as the
/// callback target.
/// </summary>
public class InAppPurchaseScript : MonoBehaviour, IGSSInAppPurchases
{
	
	/// <summary>
	/// Start does not fill this label; it is only written after a coin purchase succeeds.
	/// </summary>
	public Text TotalCoinsText;
	public Text TotalSpoonsText;

	public Text TimerBoostCount;
	public Text CustomerBoostCount;
	public Text BurnProoferBoostCount;
	public Text candyBoostCount;

	/// <summary>
	/// Used only to close the shop popup once a purchase has been credited.
	/// </summary>
	public SelectionScript _selectionScript;

	public GameObject CoinsInApp;
	public GameObject BoostInApp;
	public GameObject SpoonInApp;

	public Image coinImage;
	public Image boostImage;
	public Image spoonImage;

	public Sprite coinPress;
	public Sprite coinUnPress;
	public Sprite boostPress;
	public Sprite boostUnPress;
	public Sprite spoonPress;
	public Sprite spoonUnPress;

	/// <summary>
	/// The panel is switched on and off directly, while the popup inside it is scaled in and out
	/// with iTween.
	/// </summary>
	public GameObject SpoonPurchasePanel;
	public GameObject SpoonPurchasePopup;

	void Start ()
	{
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows 0 spoons and 0 of
		// each boost.
		TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();

		TimerBoostCount.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString ();
		CustomerBoostCount.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString ();
		BurnProoferBoostCount.text = PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
		candyBoostCount.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString ();
	}

	/// <summary>
	/// Each tab method shows its own panel, hides the other two and sets only its own tab sprite to
	/// the pressed state.
	/// </summary>
	public void coinBtn ()
	{
		coinImage.sprite = coinPress;
		boostImage.sprite = boostUnPress;
		spoonImage.sprite = spoonUnPress;
		CoinsInApp.SetActive (true);
		BoostInApp.SetActive (false);
		SpoonInApp.SetActive (false);
	}

	public void boostBtn ()
	{
		boostImage.sprite = boostPress;
		coinImage.sprite = coinUnPress;
		spoonImage.sprite = spoonUnPress;
		BoostInApp.SetActive (true);
		CoinsInApp.SetActive (false);
		SpoonInApp.SetActive (false);
	}

	public void spoonBtn ()
	{
		spoonImage.sprite = spoonPress;
		coinImage.sprite = coinUnPress;
		boostImage.sprite = boostUnPress;
		SpoonInApp.SetActive (true);
		CoinsInApp.SetActive (false);
		BoostInApp.SetActive (false);
	}

	public void coin1Clicked ()
	{
		Debug.Log ("Inapp 1000");
		// The SKU strings here must match the ones compared in PurchaseSuccessful exactly, or a
		// completed purchase credits nothing.
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.1000coins",this);
	}

	public void coin2Clicked ()
	{
		Debug.Log ("Inapp 2500");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.2500coins",this);
	}

	public void coin3Clicked ()
	{
		Debug.Log ("Inapp 5000");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.5000coins",this);
	}

	public void spoon1Clicked ()
	{
		Debug.Log ("Spoon1");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.50spoons",this);
	}

	public void spoon2Clicked ()
	{
		Debug.Log ("Spoon2");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.300spoons",this);
	}

	public void spoon3Clicked ()
	{
		Debug.Log ("Spoon3");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.650spoons",this);
	}

	public void PurchaseSuccessful (string SKU)
	{													
		print("Successfull Inapp Purchase" + SKU);
		// SKUs are compared as plain strings; an unmatched SKU changes nothing and leaves the
		// popup open.
		if (SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.1000coins") {
			
			int totalCoins = PlayerPrefs.GetInt ("totalCoins");
			// Example: a balance of 300 becomes 300 + 1000 = 1300, and the label is then re-read
			// from PlayerPrefs.
			PlayerPrefs.SetInt ("totalCoins", totalCoins + 1000);

			TotalCoinsText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
			_selectionScript.closeInAppPopup ();

		} else if (SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.2500coins") {
			
			int totalCoins = PlayerPrefs.GetInt ("totalCoins");
			PlayerPrefs.SetInt ("totalCoins", totalCoins + 2500);

			TotalCoinsText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
			_selectionScript.closeInAppPopup ();

		} else if (SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.5000coins") {
			
			int totalCoins = PlayerPrefs.GetInt ("totalCoins");
			PlayerPrefs.SetInt ("totalCoins", totalCoins + 5000);

			TotalCoinsText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
			_selectionScript.closeInAppPopup ();

		} else if (SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.50spoons") {
			// Example: 20 spoons plus the 50-spoon pack stores 70, and that value is shown.
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 50);
			TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			_selectionScript.closeInAppPopup ();

		} else if (SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.300spoons") {
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 300);
			TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			_selectionScript.closeInAppPopup ();

		} else if (SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.650spoons") {
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 650);
			TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			_selectionScript.closeInAppPopup ();

		}
	}

	/// <summary>
	/// Nothing is credited and no UI changes here; the failure is only logged.
	/// </summary>
	public void PurchaseFailed (string sku)
	{
		Debug.Log ("Purchase Cancelled with SKU::" + sku);
	}



	/// <summary>
	/// Costs 100 spoons and grants 3 timer boosts. The balance is read again for the subtraction,
	/// so the check and the write use the same key.
	/// </summary>
	public void timeBoostPurchasedBtn ()
	{
		// Example: 120 spoons passes, leaving 20 and raising AddTimerBoost from 0 to 3; with 99
		// spoons the spoon popup opens instead.
		if (PlayerPrefs.GetInt ("totalSpoons") >= 100) {
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") - 100);
			PlayerPrefs.SetInt ("AddTimerBoost", PlayerPrefs.GetInt ("AddTimerBoost") + 3);
			TimerBoostCount.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString ();
		} 
		else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	public void customerBoostPurchasedBtn ()
	{
		// Same rule as the timer boost: 100 spoons for 3 customer boosts.
		if (PlayerPrefs.GetInt ("totalSpoons") >= 100) {
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") - 100);
			PlayerPrefs.SetInt ("AddCustomersBoost", PlayerPrefs.GetInt ("AddCustomersBoost") + 3);
			CustomerBoostCount.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString ();
		}
		else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	public void burnProoferBoostPurchasedBtn ()
	{
		// The burn-proof boost costs 50 spoons, so 50 spoons is just enough and leaves 0.
		if (PlayerPrefs.GetInt ("totalSpoons") >= 50) {
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") - 50);
			PlayerPrefs.SetInt ("AddBurnProofBoost", PlayerPrefs.GetInt ("AddBurnProofBoost") + 3);
			BurnProoferBoostCount.text = PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
		}
		else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	public void candyBoostPurchasedBtn ()
	{
		// The candy boost costs 38; with 37 spoons the check fails and the spoon popup is shown.
		if (PlayerPrefs.GetInt ("totalSpoons") >= 38) {
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") - 38);
			PlayerPrefs.SetInt ("AddCandyBoost", PlayerPrefs.GetInt ("AddCandyBoost") + 3);
			candyBoostCount.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString ();
		}
		else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	/// <summary>
	/// The backdrop panel is turned on first so the popup's scale-in plays on top of it.
	/// </summary>
	public void SpoonPurchasePopupActive ()
	{
		SpoonPurchasePanel.SetActive (true);
		StartCoroutine (PopupAnimForward (SpoonPurchasePopup));
	}

	/// <summary>
	/// Both coroutines start together: the popup shrinks while the panel is timed separately.
	/// </summary>
	public void SpoonPurcahsePopupClose ()
	{
		StartCoroutine (PopupAnimReverse (SpoonPurchasePopup));
		StartCoroutine (delayPanelOff (SpoonPurchasePanel));
	}

	/// <summary>
	/// The panel is hidden 0.32 s after the close starts, counted from when the coroutine starts.
	/// </summary>
	IEnumerator delayPanelOff (GameObject panel){
		yield return new WaitForSeconds (0.32f);
		panel.SetActive (false);
	}


	/// <summary>
	/// The popup overshoots to 1.1 over 0.2 s and then settles to 1 over 0.1 s.
	/// </summary>
	IEnumerator PopupAnimForward (GameObject obj)
	{
		obj.SetActive (true);
		// "ignoretimescale" keeps the tween running when Time.timeScale is 0, such as while the
		// game is paused.
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1f, 1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}

	/// <summary>
	/// The popup grows to 1.1 over 0.1 s and then shrinks to 0 over 0.3 s, for 0.4 s in all.
	/// </summary>
	IEnumerator PopupAnimReverse (GameObject obj)
	{
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", new Vector3 (0f, 0f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.3f);
		// Any tweens still on the popup are stopped before it is deactivated, so the next open
		// starts cleanly from the forward animation.
		iTween.Stop (obj);
		obj.SetActive (false);
	}
}
