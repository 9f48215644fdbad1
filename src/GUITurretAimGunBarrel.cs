using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Turns the gun barrel so it can pitch up/down
/// </summary>
[Serializable]
public class GUITurretAimGunBarrel : UnityEngine.MonoBehaviour
{
    private float pSpeed = 40;

    private float currentAngle = 0;
	// Update is called once per frame
	public void Update ()
	{
    	// A positive PitchMouse axis pitches the barrel down.
    	if(UnityEngine.Input.GetAxis("PitchMouse") > 0){
	        this.PitchMe("down");
        }
    	else if(UnityEngine.Input.GetAxis("PitchMouse") < 0){
	        this.PitchMe("up");
        }
	}
	
	//move the gun barrel up and down
	public void PitchMe(object pitchDir)
    {
	    if(object.Equals(pitchDir, "up")){
		    float pitchStep;
	        pitchStep = this.pSpeed * UnityEngine.Time.deltaTime;
            pitchStep /= 2;
		    // Raising the barrel stops short of 0, so currentAngle stays negative.
		    if(this.currentAngle < 0 && this.currentAngle + pitchStep < 0){
			    this.currentAngle += pitchStep;
			    this.transform.Rotate(UnityEngine.Vector3.right * pitchStep);
		    }
	    }
	    else if(object.Equals(pitchDir, "down")){
		    float pitchStep;
	        // At pSpeed 40 the barrel turns 20 degrees per second.
	        pitchStep = this.pSpeed * -1 * UnityEngine.Time.deltaTime;
            pitchStep /= 2;
		    // The check happens before the step, so the angle can overshoot -80 by one step.
		    if(this.currentAngle > -80){
			    this.currentAngle += pitchStep;
			    this.transform.Rotate(UnityEngine.Vector3.right * pitchStep);
		    }
	    }
	}

    //Main loop
    public void Main()
    {
	}
}
