/*
 * Turns a click on a steak cooking station into a new patty. The click is ignored while the
 * pointer is over UI. The same three-item cap and PlayerPrefs unlock check are applied before
 * SteakItemManagerScript spawns a patty, a cooking sound plays, and the station pulses.
 */
using UnityEngine;
using System.Collections;

public class CookingSteakSelection : MonoBehaviour
{
    public SteakItemManagerScript _SteakItemManager;

    private GameManagerScript _gameManager;

    public string prefKey;

    private SoundController _soundController;
	// Use this for initialization
	void Start ()
    {

        _soundController = FindObjectOfType<SoundController>();
        _gameManager = FindObjectOfType<GameManagerScript>();
	}
	
	void OnMouseDown()
    {
        // Without this check, a tap on a UI button over the station would also add a patty.
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }
	}

    public void itemAdd()
    {
        // A stored unlock value n allows items while the count is at most n, up to the hard cap of
        // three.
        if (_SteakItemManager.itemCount < 3 && (PlayerPrefs.GetInt(prefKey) >= _SteakItemManager.itemCount))
        {
            _soundController.playCookingSound();
            _SteakItemManager.pattyInstantiate();

            StartCoroutine(bubbleAnim(this.gameObject));
        }
    }

    /// <summary>
    /// Grows the object to 1.1 in x and y over 0.1 s, waits for that, then snaps back to 1 in 0.02
    /// s.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1.0f, 1.0f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
