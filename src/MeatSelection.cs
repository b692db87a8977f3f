/*
 * Works as a clickable source that starts a cooking item. It plays the cooking sound, calls
 * MeatManager.meatInstantiate with selectedItem and bounces itself. During the tutorial, the
 * meatType 1 source responds only at step 1.
 */
using UnityEngine;
using System.Collections;

public class MeatSelection : MonoBehaviour
{
	//Meat Cooked Items
	/*  1 == burger
	 *  2 == pizza
	 *  3 == panini	
	 */

	public MeatManager _meatManager;
	GameManagerScript _gameManager;
	TutorialScript _tutorialScript;
	public int selectedItem;
	public int meatType;
	SoundController _soundController;

	public string prefKey;
	void Start()
	{
		_soundController = FindObjectOfType<SoundController>();
		_gameManager = FindObjectOfType<GameManagerScript>();
		_tutorialScript = FindObjectOfType<TutorialScript>();
	}

	void OnMouseDown()
	{	
		if (!_gameManager.IsPointerOverUIObject())
		{
			if (PlayerPrefs.GetInt("TutorialDone") == 0)
			{
				if (meatType == 1)
				{
					if (_tutorialScript.tutorialCount == 1)
					{
						_tutorialScript.ParentDisable();
						itemAdd();
					}
				}
				else if (meatType == 2 && PlayerPrefs.GetInt("TutorialDone") == 1)
				{						
					itemAdd();
				}
			}
			else
			{
				itemAdd();
			}
		}
	}
	/// <summary>
	/// Allows at most 3 items. It also requires the value saved under prefKey to be at least
	/// meatCount. For example, a saved value of 1 allows adds at meatCount 0 and 1, so at most 2
	/// items cook.
	/// </summary>
	public void itemAdd()
	{
		if (_meatManager.meatCount < 3)
		{
			if (PlayerPrefs.GetInt(prefKey) >= _meatManager.meatCount)
			{
				_soundController.playCookingSound();
				_meatManager.meatInstantiate(selectedItem);
				StartCoroutine(bubbleAnim(this.gameObject));
			}
		}
	}

	/// <summary>
	/// Scales to a fixed 1.1 and back to 1, not relative to the current scale.
	/// </summary>
	IEnumerator bubbleAnim(GameObject obj)
	{
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}

}
