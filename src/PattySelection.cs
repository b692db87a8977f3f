using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// patties menu selection script
/// </summary>
public class PattySelection : MonoBehaviour
{
	public PattyManagerScript _pattyManager;				// patty manager script reference
	GameManagerScript         _gameManager;					// gameManager script reference
	SoundController           _soundController;				// sound controller script reference
	public string             prefKey;						// patty pref key

	// Use this for initialization
	void Start ()
	{
		_soundController = FindObjectOfType<SoundController> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
	}

	/// <summary>
	/// mouse click on  patty
	/// </summary>
	void OnMouseDown ()
	{
		Debug.Log ("click on patty");
		// Clicks over UI elements are ignored.
		if ( !_gameManager.IsPointerOverUIObject () )
		{
			itemAdd ();
		}
	}

	/// <summary>
	/// item add
	/// </summary>
	public void itemAdd ()
	{
		// At most three patties can be on the stove.
		if ( _pattyManager.pattyCount < 3 )
		{
			// Adding needs the stored value to be at least the current count. For example, a value
			// of 1 allows adding at 0 and at 1, giving 2 patties. A missing key reads as 0, which
			// allows 1 patty.
			if ( PlayerPrefs.GetInt (prefKey) >= _pattyManager.pattyCount )
			{
				_soundController.playCookingSound ();
				_pattyManager.pattyInstantiate ();
				StartCoroutine (bubbleAnim (gameObject));
			}
		}
	}

	IEnumerator bubbleAnim (GameObject obj)
	{
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}
}
