using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns three stove slots. pattySlotBool and pattyCount must stay in step, with at most one patty
/// per slot.
/// </summary>
public class PattyManagerScript : MonoBehaviour
{
	public BurgerManagerScript _pattyBunManager;		// reference to find all ready bun patty instantiate script (parent manager script)

	public Vector3[] points;							// Instantiate parent for patty (parent point / 3 childs)

	public int    pattyCount = 0;						// patty count (max = 3)
	public GameObject pattyPref;						// patty prefab which instantiate when user click

	public bool [] pattySlotBool;						// if 3 childs find the instantiate in what child

	// Use this for initialization
	void Start ()
	{
	}

	#region instantiatePatty

	/// <summary>
	/// instantiate prefab of patty and fix in boolArray (max = 3)
	/// </summary>
	public void pattyInstantiate ( )
	{
		GameObject pattyCut = Instantiate (pattyPref);
		pattyCut.transform.SetParent (transform, false);
		StartCoroutine (bubbleAnim (pattyCut));
		PattyCookedScript pattyCookedScript = pattyCut.GetComponent<PattyCookedScript> ();
		// Takes the lowest free slot. If none is free, the patty keeps its prefab position and no
		// slot or count changes.
		for ( int i = 0; i < 3; i++ )
		{
			if ( !pattySlotBool [i] )
			{
				pattySlotBool [i] = true;
				pattyCut.transform.localPosition = points [i];
				pattyCookedScript.PositionNum = i;
				// Both fields hold the slot. PositionNum is used by the double-tap discard and
				// arrayIndex by readyBunCheck.
				pattyCookedScript.arrayIndex = i;
				pattyCount++;
				break;
			}
		}
	}
	#endregion

#region manage ready to eat patties

	/// <summary>
	/// Readies the bun check, find null slot in ready to make burger script.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void readyBunCheck (GameObject obj)
	{
		// The first bun without a patty receives this one. With no free bun, nothing happens and
		// the patty stays on the stove.
		if ( _pattyBunManager.AllReadyBunItems.Count > 0 )
		{
			for ( int j = 0; j < _pattyBunManager.AllReadyBunItems.Count; j++ )
			{
				if ( !_pattyBunManager.AllReadyBunItems [j].isPattyExist )
				{
					_pattyBunManager.AllReadyBunItems [j].isPattyExist = true;
					// Child 2 of the bun item shows the patty.
					_pattyBunManager.AllReadyBunItems [j].transform.GetChild (2).gameObject.SetActive (true);
					StartCoroutine (bubbleAnim (_pattyBunManager.AllReadyBunItems [j].gameObject));
					_pattyBunManager.AllReadyBunItems [j].recipID = 1;

					int i = obj.GetComponent<PattyCookedScript> ().arrayIndex;
					pattySlotBool [i] = false;
					pattyCount--;
					Destroy (obj.gameObject);
					break;
				}
			}
		}
	}

	IEnumerator bubbleAnim (GameObject obj)
	{
		// Returns to the scale read at the start, so items not at scale 1 keep their own size.
		Vector3 currentScale = obj.transform.localScale;
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 ( currentScale.x + 0.1f, currentScale.y + 0.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

		yield return new WaitForSeconds (0.1f);

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (currentScale.x , currentScale.y , 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}
	#endregion
}
