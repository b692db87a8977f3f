using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One patty on a stove slot. It cooks, then burns unless burn-proofer is active. Tapping it when
/// cooked sends it to a bun; double-tapping it when burnt discards it.
/// </summary>
public class PattyCookedScript : MonoBehaviour
{
	public PattyManagerScript _pattyManager;                   // Parent manager script reference
	public GameManagerScript  _gameManager;                    // Manager Script reference

	public bool isCooked;                                      // cooked bool
	public bool isBurn;                                        // burn bool

	public float increaseRateCooking = 0.01f;                  // interval loop increase value till cook
	public float fillAmountRateCooking;                        // cooking contionue time / loop count
	public float increaseRateBurning = 0.01f;                  // interval loop increase value till burn
	public float fillAmountRateBurning;                        // burning contionue time / loop count

	public Image  fill_Image;                                  // fillImage of (burn and cook)
	public Image  FillingParent;                               // parent Image of fill of (burn and cook)

	public Sprite[] BurningSprites;                            // burning sprites array
	public Sprite[] CookedSprties;                             // cooked sprites array
	public Sprite[] pattySprites;                              // patty sprties normal / advance

	public Sprite burningBar;                                  // change cook bar to burn bar

	IEnumerator cookingCoroutine;                           // cooking Coroutinue
	IEnumerator burningCoroutine;                           // burning Coroutinue

	public int recipe_num;                                     // recipe num
	public int PositionNum;                                    // position num to patty

	public GameObject cookingParticles;                        // cooking particles
	public GameObject burningParticles;                        // burning particles

	public bool tapping;                                    // Double check boolean
	public float LastTap;                                   // Double check last tap time
	public float tapTime = 0.3f;                               // Double check relative time
	public bool isClicked;                                     // true when user clicked on patty

	public string prefKeyPatty;                                // patty pref key
	public string prefKeyStoves;							   // stoves level key

	public int arrayIndex = 0;								   // instantiate index 0 to 2
	public bool isCheck = true;							   // double animation check

	// Use this for initialization
	private void Start ()
	{
		_pattyManager = GetComponentInParent<PattyManagerScript> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();

		// A patty pref value of 1 or 2 picks the sprite. Any other value keeps the prefab's
		// sprite.
		if ( PlayerPrefs.GetInt (prefKeyPatty) == 1 )
		{
			GetComponent<SpriteRenderer> ().sprite = pattySprites[0];
		}
		else if ( PlayerPrefs.GetInt (prefKeyPatty) == 2 )
		{
			GetComponent<SpriteRenderer> ().sprite = pattySprites[1];
		}
		// Stove level 1 cooks in 5 s and level 2 in 3 s. Otherwise the inspector value stays.
		if ( PlayerPrefs.GetInt (prefKeyStoves) == 1 )
			totalCookingTime = 5f;
		else if ( PlayerPrefs.GetInt (prefKeyStoves) == 2 )
			totalCookingTime = 3f;

		fillAmountRateCooking = totalCookingTime / 100f;
		// Burning is 100 steps of 0.01. For example, 20 s / 100 gives a 0.2 s wait per step, so a
		// full burn takes 20 s of running time.
		fillAmountRateBurning = totalBurningTime / 100;

		StartCoroutine (delayCooking ());
	}

	/// <summary>
	/// delay from cooking. (patty fall animation)
	/// </summary>
	/// <returns>The cooking.</returns>
	IEnumerator delayCooking ()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));

		yield return new WaitForSeconds (0.2f);
		// Kept in a field so cookingTimer can stop itself by reference.
		cookingCoroutine = cookingTimer ();
		StartCoroutine (cookingCoroutine);
	}

	/// <summary>
	/// patty clicked double check.
	/// </summary>
	void Update ()
	{
		if ( Input.GetMouseButtonDown (0) )
		{
			// Counts clicks anywhere on screen, but only after the burnt patty itself was clicked.
			// Two clicks within tapTime (0.3 s) discard it.
			if ( isBurn && isClicked )
			{
				if ( !tapping )
				{
					tapping = true;
					LastTap = Time.time;
					StartCoroutine (SingleTap ());
				}
				else if ( Time.time - LastTap < tapTime )
				{
					Debug.Log ("DoubleTap");
					_gameManager.dustBinAnim (transform.position);
					isClicked = false;
					// The slot is freed and the count lowered before Destroy, so a new patty can
					// take this position.
					_pattyManager.pattyCount--;
					_pattyManager.pattySlotBool [PositionNum] = false;
					Destroy (gameObject);
					tapping = false;
				}
			}
		}
	}

	IEnumerator SingleTap ()
	{
		yield return new WaitForSeconds (tapTime);
		// Reached only when no second tap came within tapTime. The click is then forgotten, and
		// the patty must be clicked again.
		if ( tapping )
		{
			Debug.Log ("SingleTap");
			tapping = false;
			isClicked = false;
		}
	}

	#region CookingAndBurning

	/// <summary>
	/// cookings the timer.
	/// </summary>
	/// <returns>The timer.</returns>
	IEnumerator cookingTimer ()
	{
		yield return new WaitForSeconds (0.1f);
		cookingParticles.SetActive (true);

		float t = 0f;
		while ( t < 1f )
		{
			// While timerPopupBarRun is false, the fill holds but the loop still yields each
			// frame. With 5 s, t grows by deltaTime/5 and reaches 1 after 5 s of running time.
			if(GameManagerScript.timerPopupBarRun)
			{
				t += Time.deltaTime * (1f/totalCookingTime);
				fill_Image.fillAmount = t;
			}
			yield return 0;
		}

		// The same fill image becomes the burn bar, so it is reset and reskinned here.
		fill_Image.fillAmount = 0f;
		fill_Image.sprite = burningBar;

		isCooked = true;

		// Indexed by the patty pref value, so CookedSprties needs an entry at that index. The same
		// holds for BurningSprites below.
		GetComponent<SpriteRenderer> ().sprite = CookedSprties [PlayerPrefs.GetInt (prefKeyPatty)];
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
		// With burn-proofer active, no burning starts and child 0 is hidden, so the patty stays
		// cooked.
		if ( !SelectionScript.burnProoferBool )
		{
			burningCoroutine = BurningTimer ();
			StartCoroutine (burningCoroutine);
		}
		else
		{
			transform.GetChild (0).gameObject.SetActive (false);
		}
		StopCoroutine (cookingCoroutine);
	}

	/// <summary>
	/// Start replaces totalCookingTime by stove level and reads both values to derive the step
	/// rates.
	/// </summary>
	public float totalCookingTime = 5f;
	public float totalBurningTime = 20f;
	/// <summary>
	/// Burnings the timer.
	/// </summary>
	/// <returns>The timer.</returns>
	IEnumerator BurningTimer ()
	{
		float value = 0;
		bool  burningNear = false;
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));

		yield return new WaitForSeconds (0.1f);
		while ( value < 1f )
		{
			// While the timer is paused, each wait still passes but adds nothing to the fill.
			yield return new WaitForSeconds (fillAmountRateBurning);
			if(GameManagerScript.timerPopupBarRun)
			{
				value += increaseRateBurning;
				fill_Image.fillAmount = value;
				// At 90% the bar starts a single ping-pong pulse as a warning.
				if ( value >= 0.9f && !burningNear )
				{
					burningNear = true;
					iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
				}
			}
		}
		// The pulse loops forever, so it must be stopped before the bar shrinks away.
		iTween.Stop (FillingParent.gameObject);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
		cookingParticles.SetActive (false);
		burningParticles.SetActive (true);
		isBurn = true;
		GetComponent<SpriteRenderer> ().sprite = BurningSprites [PlayerPrefs.GetInt (prefKeyPatty)];
		// A DontBurn value of -1 lets the patty burn without failing the level.
		if ( GameManagerScript.DontBurn != -1 )
		{
			_gameManager.BurnFoodLevelFailed (transform.position);
		}
		StopCoroutine (burningCoroutine);

		Destroy (transform.GetChild (0).gameObject);
	}
	#endregion

	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	void OnMouseDown ()
	{
		// isCheck blocks further clicks until the bubble animation ends, about 0.12 s.
		if ( !_gameManager.IsPointerOverUIObject () && isCheck)
		{
			// A cooked, unburnt patty goes to a bun. Any other patty only bubbles and sets
			// isClicked, which the double tap needs once it is burnt.
			if ( isCooked && !isBurn )
			{
				_pattyManager.readyBunCheck (gameObject);
			}
			else
			{ 
				isClicked = true;
				isCheck = false;
				StartCoroutine (bubbleAnim (gameObject));
			}
		}
	}

	IEnumerator bubbleAnim (GameObject obj)
	{
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		isCheck = true;
	}
}
