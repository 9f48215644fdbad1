/*
 * Moves this object with the mouse once the object has been clicked. Start and OnMouseDown record
 * the object's screen depth and the gap between the object and the cursor. OnMouseDown also sets
 * positionSet. From then on, Update turns the clamped mouse point back into world space at that
 * depth, adds the gap, and moves the object there every frame. Nothing in this class sets
 * positionSet back to false.
 */
using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Object follows mouse cursor!
/// </summary>
[Serializable]
public class ObjectFollowCursor : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 screenSpace;

    /// <summary>
    /// World-space gap between the clicked point and the object's origin, so the object doesn't
    /// jump to centre itself on the cursor.
    /// </summary>
    public UnityEngine.Vector3 offset;

    public bool positionSet = false;
	// Use this for initialization
	public void Start ()
	{
	    this.screenSpace = UnityEngine.Camera.main.WorldToScreenPoint(this.transform.position);
    	//allows you to click anywhere on the object to move it ..
	    this.offset = this.transform.position - UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, this.screenSpace.z));
	}

    public void Update()
    {
	    if(this.positionSet)
        {
	        UnityEngine.Vector3 mousePositionFix;
	        mousePositionFix = this.GetClampedMousePosition();
	        UnityEngine.Vector3 curPosition;
	        curPosition = UnityEngine.Camera.main.ScreenToWorldPoint(mousePositionFix) + this.offset;
	        this.transform.position = curPosition;
	    }
    }

    public void OnMouseDown()
    {
	    // Takes new values on each click, so a click after the object has moved measures from its
	    // current place.
	    this.screenSpace = UnityEngine.Camera.main.WorldToScreenPoint(this.transform.position);
	    this.offset = this.transform.position - UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, this.screenSpace.z));
	    this.positionSet = true;
    }

    //Clamps mouse position to be inside the window
    public UnityEngine.Vector3 GetClampedMousePosition()
    {
        UnityEngine.Vector3 mousePosition = UnityEngine.Input.mousePosition;
        // Holds the cursor point inside the window, so the object stops at the screen edge instead
        // of following the mouse out of the window.
        mousePosition.x = UnityEngine.Mathf.Clamp(mousePosition.x, 0, UnityEngine.Screen.width);
        mousePosition.y = UnityEngine.Mathf.Clamp(mousePosition.y, 0, UnityEngine.Screen.height);
        // Uses the depth from the last click, so the object moves in a plane at a fixed distance
        // from the camera.
        mousePosition.z = this.screenSpace.z;
        return mousePosition;
    }

    //Main loop
    public void Main()
    {
	}
}
