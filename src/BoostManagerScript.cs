using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

/// <summary>
/// Drives the boost popups: the unlock notice, burn-proofer use and purchase, and the
/// out-of-customers, out-of-timer and out-of-candy offers. Each one is a panel holding a popup that
/// opens and closes with the scale animations at the end of this class.
/// </summary>
public class BoostManagerScript : MonoBehaviour
{
	private SoundController      _soundController;                  // Player sounds script reference
	public  UIControllerScript   _uiController;                    // UI control script

	public GameObject BoostUnLockPanel;                            // Show when boost to unlock
	public GameObject BoostUnLockPopup;                           // unlock popup to show
	public Text       BoostUnlockText;                             // unlock text set

	public Text AvailableSpoonsCustomers;                          // available spoones to customers extra boost
	public Text AvailableSpoonsTimer;                              // available spoones to timer extra boost
	public Text AvailableSpoonsCandy;                              // available spoones to candy extra boost
	public Text AvailableSpoonsBurnProofer;                        // available spoones to burnProofer extra boost

	public GameObject burnProofer;                                 // burnProofer button
	public Text       burnProoferCountText;                        // burnProofer count

	public GameObject BurnProofPurchasePanel;                      // burnProoferCount to purchase panel
	public GameObject BurnProofPurchasePopup;                      // burnProoferCount to purchase popup
	public GameObject BurnSpoonInAppPanel;                         // burnProofInApp to purchase panel
	public GameObject BurnSpoonInAppPopup;                         // burnProofInApp to purchase popup

	public Text CustomersCountShow;                                // customers extra boost count show
	public Text TimerCountShow;                                    // timer extra boost count show
	public Text candyCountShow;                                    // candy extra boost count show

	public GameObject OutOfCustomersPanel;                         // out of customers to purchase panel
	public GameObject OutOfCustomersPopup;                         // out of customers to purchase popup
	public GameObject OutOfTimerPanel;                             // out of timer to purchase panel
	public GameObject OutOfTimerPopup;                             // out of timer to purchase popup
	public GameObject OutOfCandyPanel;                             // out of candy to purchase panel
	public GameObject OutOfCandyPopup;                             // out of candy to purchase popup
	public GameObject CustomersInAppPanel;                         // customers inApp to purchase panel
	public GameObject CustomersInAppPopup;                         // customers inApp to purchase popup
	public GameObject TimerInAppPanel;                             // timer inApp to purchase panel
	public GameObject TimerInAppPopup;                             // timer inApp to purchase popup
	public GameObject CandyInAppPanel;                             // candy inApp to purchase panel
	public GameObject CandyInAppPopup;                             // candy inApp to purchase popup
	// Use this for initialization
	private void Start ()
	{
		// Every open and close plays a sound through this reference, so no popup may be opened
		// before Start has run.
		_soundController = FindObjectOfType<SoundController> ();
	}

	/// <summary>
	/// Boosts the lock popup show.
	/// </summary>
	/// <param name="unlockNum">Unlock number.</param>
	public void BoostUnLockPopupActive (int unlockNum)
	{
		BoostUnLockPanel.SetActive (true);
		// Only unlock number 11 gets a level message. Any other value shows the coming-soon text.
		if ( unlockNum == 11 )
			BoostUnlockText.text = "Complete Level " + unlockNum + " to unlock";
		else
			BoostUnlockText.text = "Coming Soon ";
		BoostUnLockPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (BoostUnLockPopup));
	}

	/// <summary>
	/// Boosts the unlock popup close.
	/// </summary>
	public void BoostLockPopupClose ()
	{
		// These run side by side. The popup shrinks over 0.4 s (0.1 + 0.3), and the panel is
		// switched off at 0.32 s.
		StartCoroutine (PopupAnimReversePanel (BoostUnLockPopup));
		StartCoroutine (delayPanelOff (BoostUnLockPanel));
	}

	/// <summary>
	/// Sets the available count text.
	/// </summary>
	public void setAvailableTexts ()
	{
		// All four labels show one shared spoon balance; there is no per-boost balance. A missing
		// key reads as 0.
		AvailableSpoonsCustomers.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		AvailableSpoonsTimer.text     = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		AvailableSpoonsCandy.text       = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		AvailableSpoonsBurnProofer.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
	}

	/// <summary>
	/// Burns the proofer click button.
	/// </summary>
	public void burnProoferClick ()
	{
		// A stored count of 0, or a missing key, opens the purchase popup instead of using a
		// boost.
		if ( PlayerPrefs.GetInt ("AddBurnProofBoost") == 0 )
		{
			setAvailableTexts ();
			purchaseBurnProofPopupOpen ();
		}
		else
		{
			// Only one burn-proofer can be active at a time. Tapping again while the flag is set
			// does nothing and costs nothing.
			if ( !SelectionScript.burnProoferBool )
			{
				SelectionScript.burnProoferBool = true;
				// Child 0 and child 1 of the button are swapped to show the active state.
				burnProofer.transform.GetChild (0).gameObject.SetActive (false);
				burnProofer.transform.GetChild (1).gameObject.SetActive (true);
				// The count is saved before the label reads it back, so the label always matches
				// the stored value.
				PlayerPrefs.SetInt ("AddBurnProofBoost", PlayerPrefs.GetInt ("AddBurnProofBoost") - 1);
				burnProoferCountText.text = PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
			}
		}
	}

	/// <summary>
	/// Purchase the burn proof popup open.
	/// </summary>
	public void purchaseBurnProofPopupOpen ()
	{
		BurnProofPurchasePanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (BurnProofPurchasePopup));
	}
	/// <summary>
	/// Purchase the burn proof popup close.
	/// </summary>
	public void purchaseBurnProofPopupClose ()
	{
		StartCoroutine (PopupAnimReversePanel (BurnProofPurchasePopup));
		StartCoroutine (delayPanelOff (BurnProofPurchasePanel));
	}

	/// <summary>
	/// Purchase the burn proof inApp popup open.
	/// </summary>
	public void purchaseBurnProofInAppPopupOpen ()
	{
		BurnSpoonInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (BurnSpoonInAppPopup));
	}
	/// <summary>
	/// Purchase the burn proof inApp popup close.
	/// </summary>
	public void purchaseBurnProofInAppPopupClose ()
	{
		StartCoroutine (PopupAnimReversePanel (BurnSpoonInAppPopup));
		StartCoroutine (delayPanelOff (BurnSpoonInAppPanel));
	}

	/// <summary>
	/// Customers are out popup open.
	/// </summary>
	public void OutOfCustomersPopupOpen ()
	{
		_soundController.PopupOpenSound ();
		CustomersCountShow.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString ();
		setAvailableTexts ();
		// Gameplay stays paused while the offer is shown. Nothing in this class clears the flag
		// again.
		GameManagerScript.PauseGameplay = true;
		OutOfCustomersPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (OutOfCustomersPopup));
	}

	/// <summary>
	/// Customers are out error close.
	/// </summary>
	public void CloseOutOfCustomersPopup ()
	{
		// The count is read again because it may have changed while the popup was open.
		CustomersCountShow.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString ();
		StartCoroutine (PopupAnimReversePanel (OutOfCustomersPopup));
		StartCoroutine (delayPanelOff (OutOfCustomersPanel));
	}

	/// <summary>
	/// Close button on customers error popup.
	/// </summary>
	public void closeBtnCustomersPopup ()
	{
		StartCoroutine (PopupAnimReversePanel (OutOfCustomersPopup));
		StartCoroutine (delayPanelOff (OutOfCustomersPanel));
		// Unlike CloseOutOfCustomersPopup, this path goes on to the level-fail popup once the
		// close animation is done.
		StartCoroutine (closeOutPopupDelay ());
	}

	/// <summary>
	/// Timer is out popup open.
	/// </summary>
	public void OutOfTimerPopupOpen ()
	{
		_soundController.PopupOpenSound ();
		TimerCountShow.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString ();
		setAvailableTexts ();
		GameManagerScript.PauseGameplay = true;
		OutOfTimerPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (OutOfTimerPopup));
	}

	/// <summary>
	/// Timer is error close.
	/// </summary>
	public void CloseOutOfOutOfTimerPopup ()
	{
		TimerCountShow.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString ();
		StartCoroutine (PopupAnimReversePanel (OutOfTimerPopup));
		StartCoroutine (delayPanelOff (OutOfTimerPanel));
	}

	/// <summary>
	/// Close button on timer error popup.
	/// </summary>
	public void closeBtnTimerPopup ()
	{
		StartCoroutine (PopupAnimReversePanel (OutOfTimerPopup));
		StartCoroutine (delayPanelOff (OutOfTimerPanel));
		StartCoroutine (closeOutPopupDelay ());
	}
	/// <summary>
	/// The 0.52 s wait is longer than the 0.4 s popup shrink and the 0.32 s panel delay, so
	/// level-fail appears only after the offer is gone.
	/// </summary>
	IEnumerator closeOutPopupDelay ()
	{
		yield return new WaitForSeconds (0.52f);
		_uiController.levelFailPopup ();
	}

	/// <summary>
	/// Out of the candy popup open.
	/// </summary>
	public void OutOfCandyPopupOpen ()
	{
		// Unlike the customers and timer offers, this one leaves gameplay running.
		setAvailableTexts ();
		candyCountShow.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString ();
		OutOfCandyPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (OutOfCandyPopup));
	}

	/// <summary>
	/// Out of the candy popup close.
	/// </summary>
	public void OutOfCandyPopupClose ()
	{
		StartCoroutine (PopupAnimReversePanel (OutOfCandyPopup));
		StartCoroutine (delayPanelOff (OutOfCandyPanel));
	}

	/// <summary>
	/// Purchases the customers popup open.
	/// </summary>
	public void purchaseCustomersInAppPopupOpen ()
	{
		CustomersInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (CustomersInAppPopup));
	}
	/// <summary>
	/// Purchases the customers popup close.
	/// </summary>
	public void purchaseCustomersInAppPopupClose ()
	{
		StartCoroutine (PopupAnimReversePanel (CustomersInAppPopup));
		StartCoroutine (delayPanelOff (CustomersInAppPanel));
	}

	/// <summary>
	/// Purchases the timer popup open.
	/// </summary>
	public void purchaseTimerInAppPopupOpen ()
	{
		TimerInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (TimerInAppPopup));
	}
	/// <summary>
	/// Purchases the timer popup close.
	/// </summary>
	public void purchaseTimerInAppPopupClose ()
	{
		StartCoroutine (PopupAnimReversePanel (TimerInAppPopup));
		StartCoroutine (delayPanelOff (TimerInAppPanel));
	}

	/// <summary>
	/// Purchases the candy popup open.
	/// </summary>
	public void purchaseCandyInAppPopupOpen ()
	{
		CandyInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel (CandyInAppPopup));
	}
	/// <summary>
	/// Purchases the candy popup close.
	/// </summary>
	public void purchaseCandyInAppPopupClose ()
	{
		StartCoroutine (PopupAnimReversePanel (CandyInAppPopup));
		StartCoroutine (delayPanelOff (CandyInAppPanel));
	}

	#region Animations

	/// <summary>
	/// Animation for popup button.
	/// </summary>
	/// <returns>The animation forward panel.</returns>
	/// <param name="obj">Object.</param>
	IEnumerator PopupAnimForwardPanel (GameObject obj)
	{
		_soundController.PopupOpenSound ();
		// The popup is activated before scaling so the tween runs on a visible object.
		obj.SetActive (true);
		// It grows to 1.1 over 0.2 s, then settles to 1 over 0.1 s. "ignoretimescale" makes the
		// tweens run on real time.
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

		yield return new WaitForSeconds (0.2f);

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}

	/// <summary>
	/// Animation for popup close button.
	/// </summary>
	/// <returns>The animation reverse panel.</returns>
	/// <param name="obj">Object.</param>
	IEnumerator PopupAnimReversePanel (GameObject obj)
	{
		_soundController.PlayButtonTap1Sound ();
		// It overshoots to 1.1 over 0.1 s and then shrinks to zero over 0.3 s, 0.4 s in all.
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", new Vector3 (0f, 0f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

		yield return new WaitForSeconds (0.3f);
		// Stops any tween still on the popup before hiding it. The popup stays at scale zero,
		// which is where the next open grows from.
		iTween.Stop (obj);
		obj.SetActive (false);
	}

	/// <summary>
	/// Delaies the animation panel off.
	/// </summary>
	/// <returns>The animation panel off.</returns>
	/// <param name="panel">Panel.</param>
	IEnumerator delayPanelOff (GameObject panel)
	{
		// The panel is hidden 0.32 s after a close starts.
		yield return new WaitForSeconds (0.32f);
		panel.SetActive (false);
	}
	#endregion

}
