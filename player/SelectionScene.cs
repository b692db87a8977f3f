// The level map scene, "SelectionScene".
using UnityEngine;

public static partial class Scenes
{
    static void Selection()
    {
        built.Clear();
    }
}
