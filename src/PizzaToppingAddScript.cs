/*
 * Makes a topping tile clickable. ToppingType 1 sends toppingNum to
 * ItemSelectedManager.addTopping, and type 2 sends it to addTopping2. Clicks over UI are ignored.
 */
using UnityEngine;

public class PizzaToppingAddScript : MonoBehaviour {

    public ItemSelectedManager __itemSelectedManager;

    public int toppingNum;

    public int ToppingType;

	// Use this for initialization
	void Start ()
    {
	    
	}

    void OnMouseDown()
    {
        if (!IsClickOverUIElement._instance.IsPointerOverUIObject())
        {
            // The two checks are separate ifs, so any type other than 1 or 2 does nothing.
            if (ToppingType == 1)
            {
                __itemSelectedManager.addTopping(toppingNum);
            }
            if (ToppingType == 2)
            {
                __itemSelectedManager.addTopping2(toppingNum);
            }
        }
    }
}
