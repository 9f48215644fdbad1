/*
 * Hides the system cursor and moves this object to where the mouse points, as a cursor icon. Start
 * builds a trigger box that is a child of the main camera. Update casts the mouse ray each frame
 * and, when the ray hits that box, copies the hit point into this object's position. Type decides
 * which axes follow the mouse; the others stay at xSpot, height and depth.
 */
using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Set the Cursor as an icon on screen, good for 2D version of game.inst
/// </summary>
[Serializable]
public class CursorIcon : UnityEngine.MonoBehaviour
{
    public Type type = Type.XandY;

    public float xSpot = 0;

    public float depth = 0;

    public float height = 0;

    private UnityEngine.GameObject helperCollider;
	// Use this for initialization
	public void Start ()
	{
	    UnityEngine.Screen.showCursor = false;
	    // The box is 50 by 50 units in x and y, so most mouse rays have a surface to hit.
	    this.helperCollider = new UnityEngine.GameObject("HelperCollider");
	    this.helperCollider.AddComponent(typeof(UnityEngine.BoxCollider));
	    this.helperCollider.collider.isTrigger = true;
	    this.helperCollider.transform.localScale = new UnityEngine.Vector3(50, 50, 0);
	    this.helperCollider.transform.parent = UnityEngine.Camera.main.transform;
	    this.helperCollider.transform.position = new UnityEngine.Vector3(0, 0, this.depth);
        // Removes the icon's own collider so the mouse ray cannot stop on the icon and stall it.
        if(this.collider)
            UnityEngine.Object.Destroy(this.collider);
    }
	
	// Update is called once per frame
	public void Update ()
	{
	    UnityEngine.Ray ray;
	    ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
	    UnityEngine.RaycastHit hit;
	    // If any other collider is nearer along the ray, the test fails and the icon stays where
	    // it was for that frame.
	    if(UnityEngine.Physics.Raycast(ray, out hit) && hit.collider == this.helperCollider.collider)
	    {
	        // X follows only horizontally, with y fixed at height. Y follows only vertically, with
	        // x fixed at xSpot. Any other value follows both axes.
	        if(this.type == Type.X)
    	    	this.transform.position = new UnityEngine.Vector3(hit.point.x, this.height, this.depth);
	    	else if(this.type == Type.Y)
	    	    this.transform.position = new UnityEngine.Vector3(this.xSpot, hit.point.y, this.depth);
	        else
		        this.transform.position = new UnityEngine.Vector3(hit.point.x, hit.point.y, this.depth);
	    }
	}

    //Main loop
    public void Main()
    {
	}
}
