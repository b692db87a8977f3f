using UnityEngine;

/// <summary>
/// An item cooking in one of ItemManager's slots: the slot it holds and the recipe it is for.
/// </summary>
public class CookedItemScript : MonoBehaviour
{
    public int PositionNum;
    public int recipe_num;
}
