/*
 * Serves one cooked garlic bread when clicked. If the customer manager accepts its recipe ID, the
 * item hides and gives back one unit of the selection script's garlicCount. After a short delay it
 * resets its animation object and deactivates itself, which empties the slot that
 * GarlicSelectionScript checks with activeInHierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GarlicItemScript : MonoBehaviour {

	public GarlicSelectionScript _garlicManager;
    public GameManagerScript _gameManager;
    public CustomersManager _customerManager;
    public int garlicRecipeID;
	public GameObject GarlicAnim;
    public bool garlicReadyForServe = true;

    void Start () {
    }
	
    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (garlicReadyForServe)
            {
                if (_customerManager.OrderMatching(garlicRecipeID, GarlicAnim.gameObject))
                {
                    garlicReadyForServe = false;
                    _garlicManager.garlicCount--;
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    // Starting the coroutine by its name string fails at runtime if
                    // resetPositionAnim is renamed.
                    StartCoroutine("resetPositionAnim");
                }
            }
        }
    }

    IEnumerator resetPositionAnim()
    {
        // The position is captured before the wait, so any movement made during it is undone.
        Vector3 currentPosition = GarlicAnim.transform.localPosition;
        yield return new WaitForSeconds(0.4f);
        iTween.Stop(GarlicAnim);
        GarlicAnim.SetActive(false);
        GarlicAnim.transform.localPosition = currentPosition;
        garlicReadyForServe = true;
        GetComponent<SpriteRenderer>().enabled = true;
        gameObject.SetActive(false);
    }
}
