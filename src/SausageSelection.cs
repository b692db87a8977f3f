/*
 * Click source that adds a sausage to the stove when the pointer is not over UI, playing the
 * cooking sound and pulsing itself.
 */
using UnityEngine;
using System.Collections;

public class SausageSelection : MonoBehaviour
{
    public SausageManagerScript _sausageManager;
   
    GameManagerScript _gameManager;
    SoundController _soundController;

    public string prefKey;
   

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

    public void itemAdd()
    {
        if (_sausageManager.sausageCount < 3)
        {
            // The stored level caps how many sausages can be added: value 1 allows adding at
            // counts 0 and 1, so two sausages; 2 or more allows all three.
            if (PlayerPrefs.GetInt(prefKey) >= _sausageManager.sausageCount)
            {
                _soundController.playCookingSound();
                _sausageManager.sausgeInstantiate();
                StartCoroutine(bubbleAnim(this.gameObject));
            }
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
