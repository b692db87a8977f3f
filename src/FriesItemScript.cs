/*
 * Serves one portion of fries when it is tapped and a customer's order matches friesRecipeID. A
 * served portion is hidden and removed from the FriesSelectionScript count. After the serving
 * animation, the portion is reset and deactivated.
 */
using UnityEngine;
using System.Collections;

public class FriesItemScript : MonoBehaviour {
    public FriesSelectionScript _friesManager;
    public GameManagerScript _gameManager;
    public CustomersManager _customerManager;
    public int friesRecipeID;
    public GameObject FriesAnim;
    /// <summary>
    /// Starts true and blocks a second serve until resetPositionAnim finishes.
    /// </summary>
    public bool friesReadyForServe = true;

	// Use this for initialization
	void Start () {
	
	}

    void OnMouseDown()
    {
        if(!_gameManager.IsPointerOverUIObject())
        {
            if(friesReadyForServe)
            {
                if (_customerManager.OrderMatching(friesRecipeID, FriesAnim.gameObject))
                {
                    friesReadyForServe = false;
                    _friesManager.friesCount--;
                    GetComponent<SpriteRenderer>().enabled = false;
                    StartCoroutine("resetPositionAnim");
                }
            }
        }
    }

    /// <summary>
    /// After 0.4 s, stops the serving animation and puts it back where it was. The portion is then
    /// readied and its sprite shown again before the object is deactivated, so it appears ready the
    /// next time it is activated.
    /// </summary>
    IEnumerator resetPositionAnim()
    {
        Vector3 currentPosition = FriesAnim.transform.localPosition;
        yield return new WaitForSeconds(0.4f);
        iTween.Stop(FriesAnim);
        FriesAnim.SetActive(false);
        FriesAnim.transform.localPosition = currentPosition;
        friesReadyForServe = true;
        GetComponent<SpriteRenderer>().enabled = true;
        this.gameObject.SetActive(false);
    }
    
}
