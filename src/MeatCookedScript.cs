/*
 * Handles one piece of meat on a stove slot, which cooks and then may burn; a tap plates it, and a
 * double tap bins it once burned. Start sets the cook time and raw sprite from the saved stove
 * level, then delayCooking pops in the progress bar and runs cookingTimer. After cooking,
 * BurningTimer starts, except when the burn-proof flag in SelectionScript is set or during the
 * tutorial at any step but 9. A tap on cooked meat hands it to the parent MeatManager as a ready
 * dish when plate space allows. Once the meat is burned, a double tap within tapTime frees its
 * slot in MeatManager and destroys the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MeatCookedScript : MonoBehaviour {
	public MeatManager _meatManager;
	public GameManagerScript _gameManager;
	TutorialScript _tutorialScript;
	public bool isCooked, isBurn;
	public float fillAmountRateCooking, fillAmountRateBurning;
	public float totalCookingTime = 5f, increaseRateCooking = 0.01f, totalBurningTime = 40f, increaseRateBurning = 0.01f;
	public Image fill_Image;
	public GameObject FillingParent;
	public Sprite BurningBarSpr;
	/// <summary>
	/// Cooked and Burned are indexed directly by the saved stove level. UnCooked is read only at
	/// level 1 or 2, and level 0 keeps the scene sprite.
	/// </summary>
	public Sprite[] UnCooked, Cooked, Burned;
	IEnumerator cookingCoroutine, burningCoroutine;
	public int meatType, recipe_num,PositionNum;
	public GameObject cookingParticles, burningParticles;

	/////Meat Trash
	public bool tapping,isCheck=true;
	/// <summary>
	/// tapTime is the double-tap window in seconds, and LastTap holds the time of the first tap of
	/// a pair.
	/// </summary>
	public float tapTime=.3f,LastTap;
	public bool isClicked;

	public string SteaksPrefKey, PlatesPrefKey;
	// Use this for initialization
	void Start () {
		_meatManager = GetComponentInParent<MeatManager> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
		_tutorialScript = FindObjectOfType<TutorialScript> ();
		// Level 0 keeps the default 5 s, level 1 is also 5 s with a different raw sprite, and
		// level 2 cooks in 3 s.
		if (PlayerPrefs.GetInt (SteaksPrefKey) == 1) {
			totalCookingTime = 5f;
			GetComponent<SpriteRenderer> ().sprite = UnCooked [1];
		}else if (PlayerPrefs.GetInt (SteaksPrefKey) == 2) {
			totalCookingTime = 3f;
			GetComponent<SpriteRenderer> ().sprite = UnCooked [2];
		}

		fillAmountRateCooking = totalCookingTime/100;
		// Burning waits this long per 0.01 step, so 40 s gives 0.4 s per step, about 40 s in all.
		fillAmountRateBurning = totalBurningTime/100;
		StartCoroutine(delayCooking());
	}
	IEnumerator delayCooking()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3(1,1,1), "easeType", iTween.EaseType.easeOutBounce,"ignoretimescale", true));
		yield return new WaitForSeconds (0.2f);
		cookingCoroutine = cookingTimer ();
		StartCoroutine (cookingCoroutine);
	}
	void Update()
	{
		// Only burned meat that OnMouseDown has marked as clicked reacts. The first press starts
		// SingleTap, and a second press within tapTime bins the meat.
		if (Input.GetMouseButtonDown (0)) {
			if (isBurn && isClicked) {
				if (!tapping) {
					tapping = true;
					LastTap = Time.time;
					StartCoroutine (SingleTap ());
				} else {
					if (Time.time - LastTap < tapTime) {
						Debug.Log ("DoubleTap"); 
						if(PlayerPrefs.GetInt("TutorialDone") == 0){
							if (_tutorialScript.tutorialCount == 9) {
								_tutorialScript.ParentDisable ();
								_gameManager.dustBinAnim (this.transform.position);
								isClicked = false;
								// The meat count and the slot flag are both released before
								// destruction, so MeatManager can reuse PositionNum.
								_meatManager.meatCount -= 1;
								_meatManager.meatSlotBool [PositionNum] = false;
								Destroy (this.gameObject);
							}
						}else {
							_gameManager.dustBinAnim (this.transform.position);
							isClicked = false;
							_meatManager.meatCount -= 1;
							_meatManager.meatSlotBool [PositionNum] = false;
							Destroy (this.gameObject);
						}
						tapping = false;
					}
				}
			}
		}
	}
	IEnumerator SingleTap(){   
		// If no second press came within the window, the tap is dropped and the meat must be
		// tapped again.
		yield return new WaitForSeconds(tapTime);
		if(tapping){
			Debug.Log("SingleTap");
			tapping = false;
			isClicked = false;
		}
	}
	IEnumerator cookingTimer()
	{
		yield return new WaitForSeconds (0.1f);
		float currentValue = 0;
		while (currentValue < 1)
		{		
			if (GameManagerScript.timerPopupBarRun) {
				// Cooking progress is time-based: each frame adds deltaTime / totalCookingTime, so
				// 3 s at 60 fps adds about 0.0056 per frame. Frames while the timer bar is paused
				// add nothing.
				currentValue += Time.deltaTime *(1/ totalCookingTime);
				fill_Image.fillAmount = currentValue;
			}
			yield return null;
		}
		fill_Image.fillAmount = 0;//reset fill to 0
		fill_Image.sprite = BurningBarSpr;
		StopCoroutine (cookingCoroutine);
		cookingParticles.SetActive (true);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce,"ignoretimescale", true));
		isCooked = true;
		GetComponent<SpriteRenderer> ().sprite = Cooked[PlayerPrefs.GetInt(SteaksPrefKey)];
		if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
			if(_tutorialScript.tutorialCount==9){
				// At tutorial step 9 the burn steps every 0.03 s, about 3 s in all instead of 40
				// s.
				fillAmountRateBurning = 0.03f;
				burningCoroutine = BurningTimer ();
				StartCoroutine (burningCoroutine);
			}else{
				transform.GetChild (0).gameObject.SetActive (false);
			}
		} else if (PlayerPrefs.GetInt ("TutorialDone") == 1) {
			if (!SelectionScript.burnProoferBool) {
				burningCoroutine = BurningTimer ();
				StartCoroutine (burningCoroutine);
			} else {
				transform.GetChild (0).gameObject.SetActive(false);
			}
		}
	}
	IEnumerator BurningTimer()
	{
		float currentValue = 0;
		bool burningNear = false;
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3(1,1,1), "easeType", iTween.EaseType.easeOutBounce,"ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		while (currentValue < 1)
		{			
			yield return new WaitForSeconds (fillAmountRateBurning);
			if (GameManagerScript.timerPopupBarRun) {
				currentValue += increaseRateBurning;
				fill_Image.fillAmount = currentValue;
				// At 90% the bar starts a looping ping-pong pulse, only once thanks to
				// burningNear. iTween.Stop ends the pulse when burning finishes.
				if (currentValue >= 0.9f && !burningNear) {
					burningNear = true;
					iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3(1.1f,1.1f,1), "easeType", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong,"ignoretimescale", true));				
				}
			} 
		}
		iTween.Stop (FillingParent.gameObject);
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce,"ignoretimescale", true));
		cookingParticles.SetActive (false);
		burningParticles.SetActive (true);
		isBurn = true;
		GetComponent<SpriteRenderer> ().sprite = Burned[PlayerPrefs.GetInt(SteaksPrefKey)];
		if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
			if(_tutorialScript.tutorialCount==9){
				_tutorialScript.burnPopupEnable ();
				isClicked = true;
			}
		} 
		// Child 0 is destroyed 0.2 s later, which lets the shrink tween finish first.
		Destroy (this.transform.GetChild (0).gameObject,0.2f);
		StopCoroutine (burningCoroutine);
	}
	void OnMouseDown(){
		if (!_gameManager.IsPointerOverUIObject () && isCheck) {
			if (isCooked && !isBurn) {
				// Plating needs fewer than 3 ready dishes and a saved plate level at least equal
				// to the ready count. For example, plate level 1 allows plating while 0 or 1
				// dishes are ready.
				if (_meatManager.readyMeatCount < 3 && PlayerPrefs.GetInt (PlatesPrefKey)>=_meatManager.readyMeatCount ) {
					isCheck = false;
					_meatManager.readyMeatInstantiate (meatType, PositionNum, recipe_num);
					Destroy (this.gameObject);
				}
			} else {
				// Raw, cooking or burned meat only bounces. isClicked arms the double-tap bin in
				// Update once the meat is burned, and isCheck blocks taps until the 0.1 s bounce
				// ends.
				isClicked = true;
				isCheck = false;
				StartCoroutine(bubbleAnim(this.gameObject));
			}
		}
	}
	IEnumerator bubbleAnim(GameObject obj){
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3(1.1f,1.1f,1), "easeType", iTween.EaseType.linear,"ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3(1,1,1), "easeType", iTween.EaseType.linear,"ignoretimescale", true));
		isCheck = true;
	}

}
