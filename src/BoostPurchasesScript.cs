/*
 * Buys spoon packs through GSSInAppPurchases, passing itself as the callback receiver so the
 * result comes back to PurchaseSuccessful or PurchaseFailed. A successful purchase adds the pack's
 * spoons to the stored "totalSpoons" count and rewrites four spoon labels; a failed one is only
 * logged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostPurchasesScript : MonoBehaviour, IGSSInAppPurchases
{
	/// <summary>
	/// All four labels show the same "totalSpoons" value and are refreshed together after each
	/// successful purchase.
	/// </summary>
	public Text availableSpoonBurnProofer;
	public Text availableSpoonCustomers;
	public Text availableSpoonTimer;
	public Text availableSpoonCandy;

	// Use this for initialization
	private void Start ()
	{
	}

	/// <summary>
	/// Spoon50s the clicked.
	/// </summary>
	public void Spoon50Clicked ()
	{
		Debug.Log ("Spoon1");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.50spoons", this);
	}

	/// <summary>
	/// Spoon300s the clicked.
	/// </summary>
	public void Spoon300Clicked ()
	{
		Debug.Log ("Spoon2");
		GSSInAppPurchases.PurchaseItem ("com.syrinia.food.truck.kitchen.chef.cooking.games.free.300spoons", this);
	}

	/// <summary>
	/// Purchases the success.
	/// </summary>
	/// <param name="SKU">Sku.</param>
	public void PurchaseSuccessful (string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);

		// The SKU must match one of the two strings exactly; any other SKU changes neither the
		// stored total nor the labels.
		if ( SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.50spoons" )
		{
			// GetInt gives 0 for a missing key, so a first purchase stores 50; with 120 stored,
			// the total becomes 170.
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 50);
			availableSpoonBurnProofer.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			availableSpoonCustomers.text   = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			availableSpoonTimer.text       = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			availableSpoonCandy.text       = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			
		}
		else if ( SKU == "com.syrinia.food.truck.kitchen.chef.cooking.games.free.300spoons" )
		{
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 300);
			availableSpoonBurnProofer.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			availableSpoonCustomers.text   = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			availableSpoonTimer.text       = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			availableSpoonCandy.text       = PlayerPrefs.GetInt ("totalSpoons").ToString ();

		}
	}

	/// <summary>
	/// Purchases the failed.
	/// </summary>
	/// <param name="sku">Sku.</param>
	public void PurchaseFailed (string sku)
	{
		Debug.Log ("Purchase Cancelled with SKU::" + sku);
	}
}
