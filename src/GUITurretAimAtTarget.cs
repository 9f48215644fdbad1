using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Aim a Lazer Canon turret at a 2d GUI device, normally sight in front of crosshair
/// </summary>
[Serializable]
public class GUITurretAimAtTarget : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 offSet = new UnityEngine.Vector3(0, 0, 10);
	// Update is called once per frame
	public void Update ()
	{
    	UnityEngine.Vector3 mousePosition;
	    mousePosition = this.GetClampedMousePosition();
    	UnityEngine.Vector3 targetPosition;
	    // offSet.z is used twice: once as the screen depth and once again in the world-space
	    // offset.
	    targetPosition = UnityEngine.Camera.main.ScreenToWorldPoint(mousePosition) + this.offSet;
    	UnityEngine.Vector3 direction;
	    direction = targetPosition - this.transform.position;
	    // With y flattened the turret only yaws. Pitch is left to GUITurretAimGunBarrel.
	    direction.y = 0;
    	UnityEngine.Quaternion rotation;
	    // If the target sits straight above or below, direction is zero and LookRotation has no
	    // heading to use.
	    rotation = UnityEngine.Quaternion.LookRotation(direction, UnityEngine.Vector3.up);
	    // This eases the turret towards the target at a factor of about 2*deltaTime per frame, so
	    // it lags behind rather than snapping.
	    this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, rotation, UnityEngine.Time.deltaTime * 2);
	}

    public UnityEngine.Vector3 GetClampedMousePosition()
    {
        UnityEngine.Vector3 mousePosition = UnityEngine.Input.mousePosition;
        mousePosition.x = UnityEngine.Mathf.Clamp(mousePosition.x, 0, UnityEngine.Screen.width);
        mousePosition.y = UnityEngine.Mathf.Clamp(mousePosition.y, 0, UnityEngine.Screen.height);
        mousePosition.z = this.offSet.z;
        return mousePosition;
    }

    public void Main()
    {
	}
}
