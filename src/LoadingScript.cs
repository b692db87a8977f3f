/*
 * Drives a loading screen. Each time the object is enabled, a coroutine raises an image fill by
 * 0.02 per tick. Once the fill passes a halfway value it may ask AdsController for an ad, and on
 * reaching endFill it either hides the object or loads the next scene asynchronously. A separate
 * coroutine stops the wheel rotations four seconds after Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScript : MonoBehaviour 
{
	public bool isLoading = true;	
	public Image fill_bar;
	private float fillAmount;
	private int timeInSeconds = 10;
	private float waitTime;
	public float startFill;
	public float endFill;
	private float halfFill;
	public int adID;
	private bool adShown;
	public bool addShowOnLoading;
	public bool isHideOnComplete;
	public bool isSelectionScene;
	public string sceneName;

	public TweenRotation	frontWheel;
	public TweenRotation	backWheel;
	
	void OnEnable ()
	{
		// 10 / 100f gives 0.1 s per tick, so filling from 0 to 1 takes about 50 ticks, roughly
		// five seconds. fillAmount itself is not reset here.
		waitTime = timeInSeconds / 100f;
		// With startFill 0 and endFill 1, halfFill is 0.5, so the ad request fires once, on the
		// first tick after the fill passes 0.5.
		halfFill = (endFill - startFill)/2f;
		isLoading = true;
		StartCoroutine (loadingRun ());
	}

	void Start (){
		StartCoroutine (stopTyres ());
	}

	IEnumerator stopTyres ()
	{
		yield return new WaitForSeconds (4f);
		frontWheel.enabled = false;
		backWheel.enabled = false;
	}
	
	IEnumerator loadingRun ()
	{
		while (isLoading)
		{				
			fillAmount += 0.02f;
			fill_bar.fillAmount = fillAmount;
			yield return new WaitForSeconds (waitTime);
									
			if (fillAmount > halfFill && !adShown && addShowOnLoading)
			{
				adShown = true;
				AdsController._adsController.callAddOnLoading (adID);
			}

			if (fillAmount >= endFill)
			{	
				// Deactivating the object also stops this coroutine. isLoading stays true, so the
				// next OnEnable starts a fresh run.
				if (isHideOnComplete)						
					gameObject.SetActive (false);				
				else
				{	
					isLoading = false;
					// The level coin count is cleared before the next scene loads.
					GameManagerScript.coinsInLevels = 0;
					if (isSelectionScene)
						SceneManager.LoadSceneAsync (SelectionScript.sceneName);
					else
						SceneManager.LoadSceneAsync (sceneName);
				}		
			}
		}	
	}
}
