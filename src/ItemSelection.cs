/*
 * Acts as a click source that starts cooking one item in its ItemManager. OnMouseDown ignores
 * clicks over UI. During the tutorial only meatType 1 at tutorial step 1 goes on; once the
 * tutorial is done, any click does. itemAdd then checks station capacity and the stored unlock
 * level before creating the item, playing the cooking sound and pulsing the button.
 */
using UnityEngine;
using System.Collections;

public class ItemSelection : MonoBehaviour
{


    public ItemManager _itemManager;
    /// <summary>
    /// Recipe number passed to ItemManager.ItemInstantiate.
    /// </summary>
    public int selectedItem;
    public int meatType = 0;
    SoundController _soundController;
    GameManagerScript _gameManager;
    public string prefKey;
    TutorialScript _tutorialScript;

    // Use this for initialization
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _gameManager = FindObjectOfType<GameManagerScript>();

        _tutorialScript = FindObjectOfType<TutorialScript>();
    }

    void OnMouseDown()
    {
        if (_gameManager.IsPointerOverUIObject() == false)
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
                else if (meatType == 2)
                {
                    if (PlayerPrefs.GetInt("TutorialDone") == 1)
                    {
                        itemAdd();
                    }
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
        // A stored level of 0 allows a new item only while ItemCount is 0, so one item at a time.
        // A level of 2 allows up to the cap of three.
        if (_itemManager.ItemCount < 3)
        {
            if (PlayerPrefs.GetInt(prefKey) >= _itemManager.ItemCount)
            {
                _soundController.playCookingSound();
                _itemManager.ItemInstantiate(selectedItem);
                StartCoroutine(bubbleAnim(this.gameObject));
            }
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {

        // Uses a fixed 1.1 then 1.0 scale, so the button always returns to unit size.
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.linear,
            "ignoretimescale", true));
    }
}
