using UnityEngine;

/// <summary>
/// A drink that CupCakeManagerScript fills and marks ready to serve.
/// </summary>
public class CupCakeGPScript : MonoBehaviour
{
    public bool shakeReadyForServe;
}
