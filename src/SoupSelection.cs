/*
 * Runs a soup pot. A click while isCookingSoup is true starts SoupTimer, which runs the pot
 * animation and fills fill_Image in steps of increaseRateCooking. When the fill completes, the pot
 * shows potSoupSprite and soupBowl appears. isCookingSoup stays false until ServingSoupScript sets
 * it again after a serve. During the tutorial, the pot responds only at step 7.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoupSelection : MonoBehaviour
{
	//All soup present an array
	/*	100 == Tomato // 1	
	 * 	101 == Brown	// 2
	 * 	102 == Noodle 	// 3
	 * 	103 == virgin_Mojito	// 4
	*/

	public TutorialScript _tutorialScript;
	public SpriteRenderer potSoup;
	public Sprite potSoupSprite;
	public GameObject soupBowl;
	GameManagerScript _gameManager;
	
	//Soup Cooking Timer.
	public Image fill_Image;

	public Animator potAnimator;
	public float fillAmountRateCooking;

	/// <summary>
	/// True means the pot is idle and can be clicked to start cooking.
	/// </summary>
	public bool isCookingSoup = true;

	public float totalCookingTime = 10f;

	// increment cooking fill 0 to 1 in steps of 0.01
    public float increaseRateCooking = 0.01f;

	void Start()
	{
		_gameManager = FindObjectOfType<GameManagerScript>();
		// Computed once here, so later changes to totalCookingTime do not apply. With the default
		// of 10, each step waits 0.1 s, and 100 steps of 0.01 take about 10 s.
		fillAmountRateCooking = totalCookingTime / 100;
	}

	IEnumerator SoupTimer()
	{
		Debug.Log("Animation soup");
		float currentFill = 0;
		yield return new WaitForSeconds(.2f);
		potAnimator.enabled = true;
		
		while (currentFill < 1)
		{
			yield return new WaitForSeconds(fillAmountRateCooking);
			// While timerPopupBarRun is false, the waits continue but the fill does not grow, so
			// pauses make cooking take longer.
			if (GameManagerScript.timerPopupBarRun)
			{
				currentFill += increaseRateCooking;
				fill_Image.fillAmount = currentFill;
			}
		}
		fill_Image.fillAmount = 0;

		potAnimator.enabled = false;
		potSoup.sprite = potSoupSprite;
		soupBowl.SetActive(true);
		StartCoroutine(bubbleAnim(soupBowl.gameObject));
		// Hides child 0, which OnMouseDown shows when cooking starts.
		transform.GetChild(0).gameObject.SetActive(false);

		StopCoroutine("SoupTimer");
	}

	void OnMouseDown()
	{
		Debug.Log("Down soup pot");
		if (!_gameManager.IsPointerOverUIObject())
		{
			if (PlayerPrefs.GetInt("TutorialDone") == 0)
			{				
				if (isCookingSoup)
				{
					if (_tutorialScript.tutorialCount == 7)
					{
						_tutorialScript.ParentDisable();
						isCookingSoup = false;
						// Started by name, so the string form of StopCoroutine can match it.
						StartCoroutine("SoupTimer");
						transform.GetChild(0).gameObject.SetActive(true);
						StartCoroutine(bubbleAnim(this.gameObject));
					}
				}
			}
			else
			{
				if (isCookingSoup)
				{
					Debug.Log("soup select");
					isCookingSoup = false;
					StartCoroutine("SoupTimer");
					transform.GetChild(0).gameObject.SetActive(true);
					StartCoroutine(bubbleAnim(this.gameObject));
				}
			}
		}
	}
	IEnumerator bubbleAnim(GameObject obj)
	{
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}
}
