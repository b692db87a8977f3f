// The pizza shop's scene, "NewPizzaGP" (category 1, levels 1-10).
using UnityEngine;

public static partial class Scenes
{
    static void Pizza()
    {
        built.Clear();
    }
}
