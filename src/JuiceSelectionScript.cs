/*
 * Runs one juice glass that fills on a timer and can then be tapped to serve a matching customer
 * order. Start sets the fill duration from the juice machine level saved under
 * prefKeySteakJuiceMachine, and the tutorial forces 5 seconds. startJuiceFilling runs JuiceTimer,
 * which fills the bar, swaps in the full-glass sprite and slides the glass to moveTo. A tap while
 * juiceReadyForServe asks CustomersManager to match an order, then resets the glass and starts the
 * next fill.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JuiceSelectionScript : MonoBehaviour {
	public bool juiceReadyForServe;
	public CustomersManager _customerManager;
	public TutorialScript _tutorialScript;
    public int JuiceRecipeNum;
	public Vector3 InitialPosition, moveTo;
	public GameObject juiceAnim, timerParent, FillingParent;
	GameManagerScript _gameManager;
	public Image fill_Image;
	public float totalCookingTime=7f, fillAmountRateCooking;
	public float increaseRateCooking = 0.01f;
	public Sprite EmptyGlass;
	public Sprite[] JuiceFull;
	public string prefKeySteakJuiceMachine;
    // Use this for initialization
    void Start () {
		_gameManager = FindObjectOfType<GameManagerScript>();
		if (PlayerPrefs.GetInt (prefKeySteakJuiceMachine) == 1) {
			totalCookingTime = 5f;
		}else if (PlayerPrefs.GetInt (prefKeySteakJuiceMachine) == 2) {
			totalCookingTime = 3f;
		}
		if(PlayerPrefs.GetInt("TutorialDone") == 0){
			totalCookingTime = 5f;
		}

		// JuiceTimer waits this long before each 0.01 step, so 100 steps take about
		// totalCookingTime seconds. For example, 7 s gives 0.07 s per step, plus frame rounding.
		fillAmountRateCooking = totalCookingTime/100;
    }
    public void startJuiceFilling()
	{
		timerParent.SetActive (true);
		StartCoroutine ("JuiceTimer");
	}
	void OnMouseDown(){
		if (!_gameManager.IsPointerOverUIObject () && juiceReadyForServe) {
			if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
				// During the tutorial, serving counts only at step 6 and only when an order
				// matches.
				if (_tutorialScript.tutorialCount == 6 && _customerManager.OrderMatching (JuiceRecipeNum, juiceAnim.gameObject)) {
					_tutorialScript.ParentDisable ();
					StartCoroutine ("resetPositionAnim");
					transform.localPosition = InitialPosition;
					juiceReadyForServe = false;
					GetComponent<SpriteRenderer> ().sprite = EmptyGlass;
					timerParent.SetActive (true);
					StartCoroutine ("JuiceTimer");
				}
			} else if (_customerManager.OrderMatching (JuiceRecipeNum,juiceAnim.gameObject)) {
				transform.localPosition = InitialPosition;
				StartCoroutine ("resetPositionAnim");
				juiceReadyForServe = false;
				GetComponent<SpriteRenderer> ().sprite = EmptyGlass;
				timerParent.SetActive (true);
				StartCoroutine ("JuiceTimer");
			}
		}
	}
	IEnumerator resetPositionAnim(){
		// The position is saved before the wait, so the serve animation can be cut after 0.4 s and
		// the object put back where it started.
		Vector3 currentPosition = juiceAnim.transform.localPosition;

		yield return new WaitForSeconds (0.4f);
		iTween.Stop (juiceAnim);
		juiceAnim.SetActive (false);
		juiceAnim.transform.localPosition = currentPosition;
	}
	IEnumerator JuiceTimer(){
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3(1,1,1), "easeType", iTween.EaseType.easeOutBounce,"ignoretimescale", true));
		float currentValue=0;
		yield return new WaitForSeconds (0.2f);
		while (currentValue < 1)
		{
			yield return new WaitForSeconds (fillAmountRateCooking);
			// While timerPopupBarRun is false, the loop keeps waiting without progress, which
			// pauses the fill.
			if (GameManagerScript.timerPopupBarRun) {
				currentValue += increaseRateCooking;
				fill_Image.fillAmount = currentValue;
			}
		}
		fill_Image.fillAmount = 0;
		currentValue = 0;
		// The full sprite is chosen by the saved Juice value, so JuiceFull needs an entry for each
		// value that can be saved.
		GetComponent<SpriteRenderer> ().sprite = JuiceFull [PlayerPrefs.GetInt ("Juice")];
		iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce,"ignoretimescale", true));	
		yield return new WaitForSeconds (0.2f);
		timerParent.SetActive (false);
		iTween.MoveTo (gameObject, iTween.Hash ("time", 0.3f, "position", moveTo, "easeType", iTween.EaseType.linear,"islocal", true));
		yield return new WaitForSeconds (0.31f);
		// Readiness is set only after 0.31 s, just longer than the 0.3 s move tween, so a tap
		// cannot serve the glass while it is sliding.
		juiceReadyForServe = true;
		StopCoroutine ("JuiceTimer");
	}
}
