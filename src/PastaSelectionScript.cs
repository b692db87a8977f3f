/*
 * Adds a ready pasta when its button is clicked, limited by an upgrade level saved under prefKey.
 * On the first run it sets that level to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PastaSelectionScript : MonoBehaviour {
    public GameManagerScript _gameManager;
    SoundController _soundController;
    public PastaManagerScript _pastaManager;
    public string prefKey;
    // Use this for initialization
    void Start () {
        _soundController = FindObjectOfType<SoundController>();
        if (PlayerPrefs.GetInt("isFirst") == 0)
        {
            PlayerPrefs.SetInt("isFirst", 1);
            PlayerPrefs.SetInt(prefKey, 1);
        }

    }

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }

    }

    public void itemAdd()
    {
        // A level of n allows n + 1 plates, up to 6. With level 1, clicks at counts 0 and 1 spawn
        // a plate, and the next one only pops the button.
        if (_pastaManager.pastaCount < 6 && PlayerPrefs.GetInt(prefKey) >= _pastaManager.pastaCount)
        {
            _soundController.playCookingSound();
            _pastaManager.pastaInstantiate();
            StartCoroutine(bubbleAnim(gameObject));
        }
        else
        {
            StartCoroutine(bubbleAnim(gameObject));
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
