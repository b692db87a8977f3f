/*
 * Component whose only member is an empty Start method.
 */
using UnityEngine;

public class SelectionAnimation : MonoBehaviour {

    void Start()
    {

    }

}
