using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Click and Drag objects in Game.inst world
/// </summary>
[Serializable]
public class ClickAndDrag : UnityEngine.MonoBehaviour
{
    //The following code converts
    //the 3d object world space position
    //to a 2d position
    public IEnumerator OnMouseDown()
    {
	    UnityEngine.Vector3 screenSpace;
	    UnityEngine.Vector3 offset;
	    // The object's screen depth is captured once, so the drag moves it in a plane parallel to
	    // the camera.
	    screenSpace = UnityEngine.Camera.main.WorldToScreenPoint(this.transform.position);
	    //allows you to click anywhere on the object to move it ..
	    offset = this.transform.position - UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x,UnityEngine.Input.mousePosition.y,screenSpace.z));
	    // The loop runs every frame until the left button is released, even if the cursor leaves
	    // the object.
	    while(UnityEngine.Input.GetMouseButton(0))
        {
	        UnityEngine.Vector3 mousePositionFix;
            mousePositionFix = new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, screenSpace.z);
	        UnityEngine.Vector3 curPosition;
            curPosition = UnityEngine.Camera.main.ScreenToWorldPoint(mousePositionFix) + offset;
	        this.transform.position = curPosition;
	        yield return null;
	    }
    }

    //Main loop
    public void Main()
    {
	}
}
