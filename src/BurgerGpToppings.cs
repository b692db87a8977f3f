/*
 * Forwards a tap on a topping to BurgerManagerScript.addTopping with this object's toppingNum,
 * unless the pointer is over UI.
 */
using UnityEngine;

public class BurgerGPToppings : MonoBehaviour {
    public BurgerManagerScript _BurgerManagerScript;
    public GameManagerScript _gameManager;
    public int toppingNum;

	// Use this for initialization
	void Start () {
	
	}

    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            _BurgerManagerScript.addTopping(toppingNum);
        }
    }
}
