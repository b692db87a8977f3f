/*
 * MySetAnchor moves an object to a chosen point on the main camera's view, 10 units in front of
 * the camera. It runs in the editor as well as in play, and can be reapplied with the R key.
 * MyUtils wraps PlayerPrefs in static helpers and stores booleans as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// Start and Update also run in the editor, so the object is placed as soon as the scene loads
/// there.
/// </summary>
[ExecuteInEditMode]
public class MySetAnchor : MonoBehaviour {

    public enum MyAnchorPoint {
        LeftBottom,
        RightBottom,
        TopLeft,
        TopRight,
        CenterBottom,
        CenterTop,
        CenterLeft,
        CenterRight,
        Center
    }

    public MyAnchorPoint _MyAnchorPoint;

    // Use this for initialization
    void Start () {
        SetAnchorMethod ();
	}
	
	// Update is called once per frame
	void Update () {
	    // Pressing R reapplies the anchor, for example after the window or camera size has
	    // changed.
	    if (Input.GetKeyDown(KeyCode.R))
        {
            SetAnchorMethod();
        }
    }


    void SetAnchorMethod()
    {
        // Viewport coordinates run from 0 to 1 across the camera's view. The z value of 10 is the
        // distance from the camera along its view.
        if (_MyAnchorPoint == MyAnchorPoint.LeftBottom)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.RightBottom)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.TopLeft)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.TopRight)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterBottom)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterTop)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterLeft)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0, 0.5f, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.CenterRight)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1, 0.5f, 10));
        }
        else if (_MyAnchorPoint == MyAnchorPoint.Center)
        {
            this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 10));
        }
    }
}

public class MyUtils : MonoBehaviour {


    public static void SetInt(string key, int value){

        PlayerPrefs.SetInt (key, value);
    }
    public static int GetInt(string key){
        
        return PlayerPrefs.GetInt (key);
    }

    public static void SetString(string key, string value){
        
        PlayerPrefs.SetString (key, value);
    }
    public static string GetString(string key){
        
        return PlayerPrefs.GetString (key);
    }

    /// <summary>
    /// Stores true as 1 and false as 0.
    /// </summary>
    public static void SetBool(string key, bool value){

        if (value) {

            PlayerPrefs.SetInt (key, 1);

        } else {

            PlayerPrefs.SetInt (key, 0);
        }
    }
    /// <summary>
    /// Only an exact 1 reads as true. A missing key reads as 0, so it gives false.
    /// </summary>
    public static bool GetBool(string key){

        int storedValue = PlayerPrefs.GetInt (key);

        if (storedValue == 1) {
            return true;
        }
        return false;
    }
}
