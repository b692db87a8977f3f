/*
 * Forwards a click on a topping to MeatManager.addTopping, unless the pointer is over UI.
 */
using UnityEngine;

public class ToppingSelectionScript : MonoBehaviour
{
	public MeatManager _meatManager;
	public TutorialScript _tutorialScript;
	/// <summary>
	/// A value of 1 picks cucumber (RecipeID 1) or onion (RecipeID 2). A value of 2 adds chilli and
	/// ignores RecipeID.
	/// </summary>
	public int ToppingType;
	public int RecipeID;

	GameManagerScript _gameManager;
	// Use this for initialization
	void Start()
	{
		_gameManager = FindObjectOfType<GameManagerScript>();
	}

	void OnMouseDown()
	{
		if (!_gameManager.IsPointerOverUIObject())
		{
			_meatManager.addTopping(ToppingType, RecipeID);
		}
	}
}
