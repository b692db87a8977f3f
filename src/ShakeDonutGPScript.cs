/*
 * Handles a served shake cup. When shakeReadyForServe, inherited from CupCakeGPScript, is set and
 * the press is not over UI, a successful OrderMatching with JuiceRecipeNum starts
 * resetPositionAnim; during the tutorial this also needs step 6. The coroutine hides the cup
 * sprite, then decrements ShakesCount and restarts filling on the shake manager chosen by the
 * DonutIceMachine key. After 0.4 seconds it stops the juice animation, restores its position and
 * deactivates the cup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShakeDonutGPScript : CupCakeGPScript
{
    private GameManagerScript _gameManager;
    public CustomersManager _customerManager;
    public TutorialScript _tutorialScript;
    public ShakeManagerScript[] _shakeManager;
    public int JuiceRecipeNum;
    public GameObject juiceAnim;

    // Start is called before the first frame update
    void Start()
    {
        _gameManager = FindObjectOfType<GameManagerScript>();
    }

    private void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (shakeReadyForServe)
            {

                if (PlayerPrefs.GetInt("TutorialDone") == 0)
                {
                    if (_tutorialScript.tutorialCount == 6 && _customerManager.OrderMatching(JuiceRecipeNum, juiceAnim.gameObject))
                    {
                        _tutorialScript.ParentDisable();
                        StartCoroutine("resetPositionAnim");

                    }
                }
                else
                {
                    if (_customerManager.OrderMatching(JuiceRecipeNum, juiceAnim.gameObject))
                    {
                        StartCoroutine("resetPositionAnim");
                        // Cleared only outside the tutorial; the tutorial branch leaves the flag
                        // set.
                        shakeReadyForServe = false;
                    }
                }
            }
        }
    }

    IEnumerator resetPositionAnim()
    {
        // Saved at the start so the juice object can be put back after the 0.4-second wait.
        Vector3 currentPosition = juiceAnim.transform.localPosition;
        GetComponent<SpriteRenderer>().enabled = false;

        // The key picks the same machine that DonutGPItemsUnlock activates: 0, 1 or 2 selects
        // element 0, 1 or 2, so the array needs three entries.
        if (PlayerPrefs.GetInt("DonutIceMachine") == 0)
        {
            _shakeManager[0].ShakesCount--;
            _shakeManager[0].StartShakesFilling();
        }
        else if (PlayerPrefs.GetInt("DonutIceMachine") == 1)
        {
            _shakeManager[1].ShakesCount--;
            _shakeManager[1].StartShakesFilling();
        }
        else if (PlayerPrefs.GetInt("DonutIceMachine") == 2)
        {
            _shakeManager[2].ShakesCount--;
            _shakeManager[2].StartShakesFilling();
        }
        yield return new WaitForSeconds(0.4f);


        // Stops any iTween still running on the juice object before its position is reset, so no
        // tween moves it afterwards.
        iTween.Stop(juiceAnim);

        juiceAnim.SetActive(false);
        juiceAnim.transform.localPosition = currentPosition;
        GetComponent<SpriteRenderer>().enabled = true;

        this.gameObject.SetActive(false);
    }
}
