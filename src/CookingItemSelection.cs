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
        // This runs on every Start, so the saved level for prefKey is always 1 here and any
        // earlier value is overwritten.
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
        // At most 3 items at a time. With the level set to 1 in Start, this passes only while
        // itemCount is 0 or 1, so in practice at most two items can be added.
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
