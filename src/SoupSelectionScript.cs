/*
 * Runs a fries machine with three ready spots. A click is accepted only when the prefkey limit
 * allows it and no batch is cooking. It flags the first inactive FriesReady object and starts
 * friesCooking. friesCooking pops in the timer bar and then starts cookingTimer. cookingTimer
 * fills the bar over totalCookingTime seconds of unpaused frames, resets the machine's look, hides
 * the timer and reveals the flagged ready object marked as ready to serve. friesCookingStart
 * allows only one batch at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoupSelectionScript : MonoBehaviour
{
	/* 0 == Using Timer Pop UP		// Chicken Noddle
	 * 1 == no timer				// Tomato Soup
	 * 2 == Oven Browni Soup  
	*/

	public GameManagerScript _gameManager;
	public float fillAmountRateCooking;
	public Image fill_Image;

	public Image FillingParent;

	/// <summary>
	/// Stored so that this exact coroutine instance can be stopped.
	/// </summary>
	IEnumerator cookingCoroutine;
	public string prefkey;

	//For simpleSoup Only
	public Sprite simpleSoupMachineSprite;
	public GameObject FriesReady1;
	public GameObject FriesReady2;
	public GameObject FriesReady3;
	public GameObject TimerCanvas;
	public bool friescookingBool1;
	public bool friescookingBool2;
	public bool friescookingBool3;
	public bool friesCookingStart;
	/// <summary>
	/// Goes up with every batch started, and nothing in this class lowers it. A saved prefkey value
	/// of 2 allows starts at counts 0, 1 and 2, so 3 batches in total.
	/// </summary>
	public int friesCount;

	public bool isGarlicBread;

	public float totalCookingTime = 5f;

    public float increaseRateCooking = 0.01f;

	/// <summary>
	/// A saved value of 1 gives 5 s and 2 gives 3 s. Any other value keeps the inspector value.
	/// fillAmountRateCooking comes out as total / 100, for example 0.05 for 5 s.
	/// </summary>
	void Start()
	{
		if(PlayerPrefs.GetInt(prefkey) == 1)
		{
			totalCookingTime = 5f;
		}
		else if( PlayerPrefs.GetInt(prefkey) == 2)
		{
			totalCookingTime = 3f;
		}
		fillAmountRateCooking = totalCookingTime / 100;
	}
	void OnMouseDown()
	{
		Debug.Log("Down == ");
		if (!_gameManager.IsPointerOverUIObject())
		{
			if(PlayerPrefs.GetInt(prefkey) >= friesCount)
			{
				if (friesCookingStart == false)
				{
					// The spot is the first ready object that is inactive. If all three are
					// active, the click does nothing.
					if (FriesReady1.activeInHierarchy == false)
					{
						friesCount++;
						friesCookingStart = true;
						friescookingBool1 = true;
						StartCoroutine(friesCooking());
						TimerCanvas.SetActive(true);
						GetComponent<Animator>().enabled = true;
					}
					else if (FriesReady2.activeInHierarchy == false)
					{
						friesCookingStart = true;
						friesCount++;
						friescookingBool2 = true;
						StartCoroutine(friesCooking());
						TimerCanvas.SetActive(true);
						GetComponent<Animator>().enabled = true;
					}
					else if (FriesReady3.activeInHierarchy == false)
					{
						friesCookingStart = true;
						friesCount++;
						friescookingBool3 = true;
						StartCoroutine(friesCooking());
						TimerCanvas.SetActive(true);
						GetComponent<Animator>().enabled = true;
					}
				}
			}
		}
	}

	IEnumerator friesCooking()
	{		
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
		yield return new WaitForSeconds(0.2f);

		cookingCoroutine = cookingTimer();
		StartCoroutine(cookingCoroutine);
	}

	IEnumerator cookingTimer()
	{
		yield return new WaitForSeconds(0.1f);
		float currentFill = 0;
		while (currentFill < 1)
		{
			if (GameManagerScript.timerPopupBarRun)
			{
				// Adds a share of each frame's time. With 5 s at 60 fps, each frame adds about
				// 0.0033, so the bar fills after about 300 unpaused frames.
				currentFill += Time.deltaTime * (1 / totalCookingTime);
				fill_Image.fillAmount = currentFill;
			}
			yield return null;
		}

		fill_Image.fillAmount = 0;

		GetComponent<Animator>().enabled = false;
		GetComponent<SpriteRenderer>().sprite = simpleSoupMachineSprite;
		iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));

		yield return new WaitForSeconds(0.2f);
		TimerCanvas.SetActive(false);

		// Only one of the three flags can be true, because friesCookingStart blocks new starts
		// until this point.
		if (friescookingBool1 == true)
		{
			FriesReady1.GetComponent<FriesItemScript>().friesReadyForServe = true;
			FriesReady1.SetActive(true);
			friescookingBool1 = false;
			StartCoroutine(friesReadyAnim(FriesReady1));
		}
		else if (friescookingBool2 == true)
		{
			FriesReady2.GetComponent<FriesItemScript>().friesReadyForServe = true;
			FriesReady2.SetActive(true);
			friescookingBool2 = false;
			StartCoroutine(friesReadyAnim(FriesReady2));
		}
		else if (friescookingBool3 == true)
		{
			FriesReady3.GetComponent<FriesItemScript>().friesReadyForServe = true;
			FriesReady3.SetActive(true);
			friescookingBool3 = false;
			StartCoroutine(friesReadyAnim(FriesReady3));
		}
		// Cleared only after the 0.2 s shrink and the hiding of the timer, so a new batch cannot
		// start any earlier.
		friesCookingStart = false;

		StopCoroutine(cookingCoroutine);
	}

	IEnumerator friesReadyAnim(GameObject obj)
	{
		// Lowers the object by 0.1 from a scale of zero. The target y is read after lowering, so
		// adding 0.1 brings it back to its original height while it scales up to one.
		obj.transform.localScale = Vector3.zero;
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - 0.1f, 0f);
		yield return new WaitForSeconds(0f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(obj, iTween.Hash("y", obj.transform.localPosition.y + 0.1f, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
	}


}
