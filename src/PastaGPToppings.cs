/*
 * Passes a click on a topping to the pasta manager with this topping's number, unless the pointer
 * is over UI.
 */
using UnityEngine;

public class PastaGPToppings : MonoBehaviour {
    public PastaManagerScript _pastaManagerScript;
    public GameManagerScript _gameManager;
    public int toppingNum;

    // Use this for initialization
    void Start () {
		
	}

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            _pastaManagerScript.addTopping(toppingNum);
        }
    }
}
