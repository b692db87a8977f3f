/*
 * Runs the main menu. Start looks up an optional SoundController, whose calls are all
 * null-checked, starts a repeating pulse on the play button, notifies AdsController and starts the
 * music. Each button handler stores its button in the shared btnGO field before starting the click
 * animation, which reads that field. Play stops the pulse and shows the loading screen. The rate
 * and more-games handlers open a store page one second later through Invoke.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SMS_MainmenuManager : MonoBehaviour 
{
	private SoundController _soundController;
	public GameObject	playBtnGO;
	public GameObject	moreGameBtnGO;
	public GameObject	rateUsBtnGO;
	
	private GameObject	btnGO;
	/// <summary>
	/// Only checked at the top of each pulse cycle, so PlayButtonMethod also stops the coroutine to
	/// end the pulse at once.
	/// </summary>
	private bool		isAnim = true;		
	private Coroutine	popAnim;
	public GameObject 	loadingScreen;

	void Start () 
	{
		_soundController = FindObjectOfType<SoundController>();
		popAnim = StartCoroutine (PopAnimE ());
		AdsController._adsController.MAIN_MENU ();
		if (_soundController != null)
			_soundController.PlayBgMusic ();
	}
	
	public void PlayButtonMethod ()
	{
		Exit.stopAtLoading = true;
		btnGO = playBtnGO;
		isAnim = false;
		// A pulse stopped mid-tween could leave the button enlarged, so its scale is reset to 1
		// right after.
		StopCoroutine (popAnim);
		playBtnGO.transform.localScale = Vector3.one;
		StartCoroutine (ButtonClickAnimE ());
		loadingScreen.SetActive (true);
		if (_soundController != null)
			_soundController.PlayButtonTap1Sound ();
	}
	
	public void RateUsButtonMethod ()
	{
		btnGO = rateUsBtnGO;
		StartCoroutine (ButtonClickAnimE ());
		// Invoke finds the method by its string name, so renaming RateUs silently stops the page
		// from opening.
		Invoke ("RateUs", 1f);
		if (_soundController != null)
			_soundController.PlayButtonTap2Sound();
	}
	
	public void MoreGamesButtonMethod ()
	{
		btnGO = moreGameBtnGO;
		StartCoroutine (ButtonClickAnimE ());	
		Invoke ("MoreGames", 1f);
		if (_soundController != null)
			_soundController.PlayButtonTap2Sound ();	
	}

	public void PrivacyClicked()
	{
		if (_soundController != null)
			_soundController.PlayButtonTap2Sound();
		// The coroutine is started by name, so it must keep the name PrivacyClickedDelay.
		StartCoroutine ("PrivacyClickedDelay");
	}

	IEnumerator PrivacyClickedDelay()
	{
		yield return new WaitForSeconds(0.3f);
		Application.OpenURL ("http://bellavo.com/privacy.html");
	}

	/// <summary>
	/// After a 0.5 s delay, each cycle makes two quick pulses to 1.3 and back, then pauses for 2 s.
	/// </summary>
	IEnumerator PopAnimE ()
	{
		yield return new WaitForSeconds (0.5f);
		while (isAnim) 
		{
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (2f);
		}
	}
	
	/// <summary>
	/// Reads btnGO when it starts, so the handler must set btnGO before starting this.
	/// </summary>
	IEnumerator ButtonClickAnimE ()
	{
		iTween.ScaleTo (btnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true));
		yield return new WaitForSeconds (0.14f);
		iTween.ScaleTo (btnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
	}
	
	/// <summary>
	/// Waits 2 s, loads "SelectionScene" asynchronously, checks once per frame until it is done,
	/// then ends the analytics session.
	/// </summary>
	IEnumerator PlayE ()
	{
		yield return new WaitForSeconds (1f);
		
		yield return new WaitForSeconds (1f);
		AsyncOperation async = SceneManager.LoadSceneAsync ("SelectionScene");
		while(!async.isDone)
		{
			yield return null;
		}
		FlurryAnalyticsCheck.EndSessionFlurry ();
	}
	
	void MoreGames ()
	{			
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	void RateUs ()
	{		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.syrinia.food.truck.kitchen.chef.cooking.games.free");
	}
}
