/*
 * While follow is set, moves a GUITexture overlay toward target's viewport position. Enabling sets
 * follow, and disabling clears it and restores the position DoSetup saved. DoSetup must run first
 * to find the camera.
 */
using UnityEngine;

[System.Serializable]
public class ProjectileFollower : MonoBehaviour {

public Vector3 currentPos;
public Vector3 viewPos;
public Transform target;
public bool follow = false;
public Camera cam;

public Texture2D projGrid;

public void Awake(){
	if (Network.isClient)
		guiTexture.enabled = false;
}

public void LateUpdate () {

	if (follow && target){
		
	viewPos = cam.WorldToViewportPoint(target.position);
	
	// Lerp clamps its factor to 1, so once a second of game time has passed the overlay jumps
	// straight to viewPos.
	float xPos = Mathf.Lerp(transform.position.x,viewPos.x,Time.time);
	Vector3 position = transform.position;
	position.x = xPos;
	transform.position = position;
	
	float yPos = Mathf.Lerp(transform.position.y,viewPos.y,Time.time);
	position = transform.position;
	position.y = yPos;
	transform.position = position;
	
	}
}


public void OnEnable(){
	follow = true;
}


public void OnDisable(){
	follow = false;
	transform.position = currentPos;
}

	public void DoSetup(){
		
		cam = GameObject.FindWithTag("MainCamera").camera;

	guiTexture.texture = projGrid;
	
	currentPos = transform.position;
	
	
}
}
