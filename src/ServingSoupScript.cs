/*
 * Handles the filled soup bowl. Clicking it offers SoupRecipeNum to
 * CustomersManager.OrderMatching, with soupAnim as the object. On a match, the bowl hides its
 * sprite, sets the SoupSelection pot back to idle, and after 0.4 s resets soupAnim and deactivates
 * itself.
 */
using UnityEngine;
using System.Collections;

public class ServingSoupScript : MonoBehaviour
{
	// Soup Recipe List
	/*  100 = Tomato Soup
	 *  101 = brownie Coffee Soup
	 *  102 = Chicken Noddle
	 *  103 = Yellow Virgin Mojito 
	*/

	//soup Selection Script
	public SoupSelection _soupSelection;
	public CustomersManager _customerManager;
	public int SoupRecipeNum;

	/// <summary>
	/// While this is false, further clicks are ignored until resetPositionAnim finishes.
	/// </summary>
	public bool servingSoupBool = true;

	public GameObject soupAnim;
	GameManagerScript _gameManager;
	void Start()
	{
		_gameManager = FindObjectOfType<GameManagerScript>();
	}

	void OnMouseDown()
	{
		if (!_gameManager.IsPointerOverUIObject())
		{
			if (servingSoupBool)
			{
				if (_customerManager.OrderMatching(SoupRecipeNum, soupAnim.gameObject))
				{
					servingSoupBool = false;
					StartCoroutine("resetPositionAnim");

					_soupSelection.isCookingSoup = true;
					GetComponent<SpriteRenderer>().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Saves the position before waiting, so it can be restored after iTween.Stop ends any motion
	/// on soupAnim. The flag and sprite are restored before deactivating, so the bowl is ready the
	/// next time it is activated.
	/// </summary>
	IEnumerator resetPositionAnim()
	{
		Vector3 currentPosition = soupAnim.transform.localPosition;
		yield return new WaitForSeconds(0.4f);
		iTween.Stop(soupAnim);
		soupAnim.SetActive(false);
		soupAnim.transform.localPosition = currentPosition;
		servingSoupBool = true;
		GetComponent<SpriteRenderer>().enabled = true;
		gameObject.SetActive(false);
	}
}
