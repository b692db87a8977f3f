// The pasta shop's scene, "NewPastaGP" (category 2, levels 11-20).
using UnityEngine;

public static partial class Scenes
{
    static void Pasta()
    {
        built.Clear();
    }
}
