/*
 * Adds pasta sauce when this object is clicked, as long as the click is not over UI. The shared
 * pasta item manager caps how many sauces exist. A saved upgrade level also limits it. Each
 * accepted add plays a cooking sound, asks the manager to create the sauce, and briefly pulses
 * this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CookingItemPastaSelection : MonoBehaviour
{
    public ItemManagerPastaScript _pastaItemManager;
    private GameManagerScript _gameManager;
    private SoundController _soundController;
    public string prefKey;

    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _gameManager = FindObjectOfType<GameManagerScript>();
    }
    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }
    }
    /// <summary>
    /// Two limits apply: a hard cap of three sauces, and the saved level read from prefKey must be
    /// at least the current SauceCount. With level 1, adds pass while SauceCount is 0 or 1.
    /// </summary>
    public void itemAdd()
    {
        if (_pastaItemManager.SauceCount < 3)
        {
            if (PlayerPrefs.GetInt(prefKey) >= _pastaItemManager.SauceCount)
            {
                _soundController.playCookingSound();
                _pastaItemManager.sauceInstantiate();
                StartCoroutine(bubbleAnim(this.gameObject));
            }
        }
    }
    /// <summary>
    /// Grows the object to 110% over 0.1 s, then snaps it back to normal size over 0.02 s, ignoring
    /// time scale.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
