/*
 * Handles clicks on a topping button and passes its ToppingID to DonutManagerScript when the press
 * is not over UI. During the tutorial, this happens only at step 4 and always as a first topping,
 * after closing the prompt. Afterwards, ToppingType 1 adds a first topping and 2 adds a second;
 * any other type does nothing.
 */
using UnityEngine;

public class DonutToppingScript : MonoBehaviour
{
    public DonutManagerScript _donutManager;
    public TutorialScript _tutorialScript;
    public int ToppingType;
    public int ToppingID;
    private GameManagerScript _gameManager;
    // Start is called before the first frame update
    void Start()
    {
        _gameManager = FindObjectOfType<GameManagerScript>();
    }

    private void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (PlayerPrefs.GetInt("TutorialDone") == 0)
            {
                if (_tutorialScript.tutorialCount == 4)
                {
                    _tutorialScript.ParentDisable();
                    _donutManager.addTopping1(ToppingID);
                }
            }
            else
            {
                if (ToppingType == 1)
                {
                    _donutManager.addTopping1(ToppingID);
                }
                else if (ToppingType == 2)
                {
                    _donutManager.addTopping2(ToppingID);
                }
            }
        }
    }
}
