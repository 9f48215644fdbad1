/*
 * Draws the named icon at the object's position in the editor scene view.
 */
using UnityEngine;

[System.Serializable]
public class DisplayGizmo : MonoBehaviour {


public string icon  = "s3.png";

public void  OnDrawGizmos (){

	Gizmos.DrawIcon(transform.position, icon);
	
}
}
