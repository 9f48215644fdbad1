/*
 * Enables or disables the camera's GlowEffect and MotionBlur components at start to match
 * Game.inst.pbsGlow and pbsMotionBlur.
 */
using UnityEngine;

[System.Serializable]
public class CameraSetup : MonoBehaviour {

public void  Start (){
	
	if (Game.inst.pbsGlow) (GetComponent(typeof(GlowEffect)) as GlowEffect).enabled = true;
		else (GetComponent(typeof(GlowEffect)) as GlowEffect).enabled = false;

	if (Game.inst.pbsMotionBlur) (GetComponent(typeof(MotionBlur)) as MotionBlur).enabled = true;
		else (GetComponent(typeof(MotionBlur)) as MotionBlur).enabled = false;

}
}
