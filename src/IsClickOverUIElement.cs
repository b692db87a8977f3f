/*
 * Reports whether the mouse or pointer position is over any UI element by raycasting through the
 * current EventSystem. A static instance is set in Start for callers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class IsClickOverUIElement : MonoBehaviour
{
	public static IsClickOverUIElement _instance;

	void Start (){
		// The static instance is only assigned once Start has run.
		_instance = this;
	}

	public bool IsPointerOverUIObject ()
	{
		PointerEventData eventDataCurrentPosition = new PointerEventData (EventSystem.current);
		eventDataCurrentPosition.position = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult> ();
		EventSystem.current.RaycastAll (eventDataCurrentPosition, results);
		// True if any raycaster registered with the EventSystem hits something at the pointer
		// position.
		return results.Count > 0;
	}
}
