/*
 * Matches the camera's MotionBlur and GlowEffect components to the game's pbsMotionBlur and
 * pbsGlow settings when the component starts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Random = UnityEngine.Random;

[Serializable()]
public class CameraControl : MonoBehaviour
{

	public CameraControl() {
	}		

	public void Start()
	{
		if (Game.inst.pbsMotionBlur)
		{
			// Sets enabled by name through the Boo runtime, so the component is reached without a
			// typed cast.
			RuntimeServices.SetProperty(GetComponent(typeof(MotionBlur)), "enabled", true);
		}
		else
		{
			RuntimeServices.SetProperty(GetComponent(typeof(MotionBlur)), "enabled", false);
		}
		if (Game.inst.pbsGlow)
		{
			RuntimeServices.SetProperty(GetComponent(typeof(GlowEffect)), "enabled", true);
		}
		else
		{
			RuntimeServices.SetProperty(GetComponent(typeof(GlowEffect)), "enabled", false);
		}
	}

	public void Main()
	{
	}
}
