/*
 * Lets the player tap a bun tray to add a burger bun. A tap that is not over UI calls itemAdd,
 * which asks BurgerManagerScript to spawn a bun while the limits allow, and pulses the tray either
 * way.
 */
using UnityEngine;
using System.Collections;

public class BunSelectionScript : MonoBehaviour
{
    public GameManagerScript _gameManager;
    private SoundController _soundController;
    public BurgerManagerScript __burgerManager;
    public string prefKey;

	// Use this for initialization
	void Start () {
        _soundController = FindObjectOfType<SoundController>();
    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }
    }

    /// <summary>
    /// add side burger bun
    /// </summary>
    public void itemAdd()
    {
        
        // At most 6 buns, and no more than the saved level for prefKey plus one. A missing key
        // reads as 0, so at level 0 this passes only while bunCount is 0.
        if (__burgerManager.bunCount < 6 && PlayerPrefs.GetInt(prefKey) >= __burgerManager.bunCount)
        {
            _soundController.playCookingSound();
            __burgerManager.bunInstantiate();
            StartCoroutine(bubbleAnim(this.gameObject));
        }
        else
        {
            StartCoroutine(bubbleAnim(this.gameObject));
        }
    }

    /// <summary>
    /// Grows the tray to 1.1 over 0.1 s, then snaps it back to 1 in 0.02 s. Timescale is ignored,
    /// so the pulse also plays while the game is paused.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1.0f, 1.0f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
