/*
 * Handles clicks on the stove source that starts cooking a donut. A press that is not over UI
 * calls itemAdd. During the tutorial, that happens only at tutorial step 1, after closing that
 * step's prompt. itemAdd asks DonutManagerScript for a new donut when the limits allow and plays
 * the cooking sound; otherwise it only pulses the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DonutSelection : MonoBehaviour
{
    public GameManagerScript _gameManager;
    public DonutManagerScript _donutManager;
    private TutorialScript _tutorialScript;

    
    /// <summary>
    /// PlayerPrefs key whose stored value, plus one, bounds how many donuts may already be cooking.
    /// </summary>
    public string prefKeyStoves;

    private SoundController _soundController;

    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _tutorialScript = FindObjectOfType<TutorialScript>();
    }


    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if(PlayerPrefs.GetInt("TutorialDone")==0)
            {
                if (_tutorialScript.tutorialCount == 1)
                {
                    _tutorialScript.ParentDisable();
                    itemAdd();
                }
            }
            else
            {
                itemAdd();
            }

            
        }
    }

    public void itemAdd()
    {
        // Two limits apply: fewer than four donuts, and the stored value + 1 at least donutCount.
        // Example: with a stored 0 and a count of 2, 1 >= 2 fails, so nothing is cooked and the
        // object only pulses.
        if (_donutManager.donutCount < 4 && PlayerPrefs.GetInt(prefKeyStoves) + 1 >= _donutManager.donutCount)
        {
            _soundController.playCookingSound();
            StartCoroutine(bubbleAnim(this.gameObject));
            _donutManager.donutInstantiate();
        }
        else
        {
            StartCoroutine(bubbleAnim(this.gameObject));
        }
    }


    /// <summary>
    /// Unlike the manager's version, this scales to a fixed 1.1 and back to 1, so it assumes a base
    /// scale of 1.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);

        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
