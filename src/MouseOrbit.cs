/*
 * Orbits the camera around target from the mouse axes, placing it distance units behind the target
 * along the current yaw and pitch, and stops orbiting while Game.inst.endGame is set. Work runs in
 * LateUpdate so it uses the target's position after this frame's movement. The pitch buttons step
 * the field of view, and Fire restores the value read in Start.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour {   
    public Transform target  = null;
    public float distance  = 10.0f;
    public float xSpeed  = 250.0f;
    public float ySpeed  = 120.0f;
    
    public int yMinLimit  = -20;
    public int yMaxLimit  = 80;
    
    private float x  = 0.0f;
    private float y  = 0.0f;
    private float mouseZoom;
    
    public void  Start (){
    
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
    
        // Make the rigid body not change rotation
       	if (rigidbody)
    		rigidbody.freezeRotation = true;
    		
    	mouseZoom = camera.fieldOfView;
    }
    
    public void  LateUpdate (){
	    if (target && !Game.inst.endGame) {
            // 0.02 scales axis input by a fixed amount per frame, not by frame time.
            x += Input.GetAxis("HeadingMouse") * xSpeed * 0.02f;
            y -= Input.GetAxis("PitchMouse") * ySpeed * 0.02f;
            
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // Rotating (0, 0, -distance) puts the camera behind the target; with no rotation and
            // distance 10 it sits 10 units down -Z from the target.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
            
            transform.rotation = rotation;
            transform.position = position;
        }
		
		// Each frame a button is held moves the field of view by one degree, and it stops moving
		// once it reaches 90 or 15.
		if (Input.GetButton ("PitchDown") && camera.fieldOfView < 90){
            camera.fieldOfView += 1;
            }
        
		if (Input.GetButton ("PitchUp") && camera.fieldOfView > 15){
            camera.fieldOfView -= 1;
        }
        
        if (Input.GetButton("Fire")){
        	camera.fieldOfView = mouseZoom;
        }
    }
     
    /// <summary>
    /// Wraps by at most one turn, so -380 becomes -20 before clamping; with limits -20 to 80, a
    /// pitch of 100 clamps to 80.
    /// </summary>
    public static float  ClampAngle ( float angle ,   float min ,   float max  ) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
}
