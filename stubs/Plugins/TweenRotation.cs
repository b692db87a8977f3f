// Stand-in for the UI tweening plug-in's rotation tween (the loading screen's wheels): a behaviour
// that can be disabled; it draws nothing.
using UnityEngine;

public class TweenRotation : MonoBehaviour { }
