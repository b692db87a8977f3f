using UnityEngine;
using System.Collections;

public class CookingItemSelection : MonoBehaviour
{
    public ItemManagerScript _itemManager;
    private GameManagerScript _gameManager;
    private SoundController _soundController;
    public string prefKey;

	// Use this for initialization
	void Start () {
        _soundController = FindObjectOfType<SoundController>();
        _gameManager = FindObjectOfType<GameManagerScript>();
        // The saved level for prefKey starts at 1; a level raised earlier is kept.
        if (PlayerPrefs.GetInt(prefKey) < 1)
            PlayerPrefs.SetInt(prefKey, 1);
    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }       
    }

    /// <summary>
    /// add a cooking item
    /// </summary>
    public void itemAdd()
    {
        // At most 3 items at a time, and no more than the saved level plus one: at level 1 this
        // passes only while itemCount is 0 or 1, so at most two items can be added.
        if (_itemManager.itemCount < 3 && PlayerPrefs.GetInt(prefKey) >= _itemManager.itemCount)
        {
            _soundController.playCookingSound();
            _itemManager.pattyInstantiate();
            StartCoroutine(bubbleAnim(this.gameObject));
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1.0f, 1.0f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
