/*
 * Eases a side camera toward a target each physics step once StartAnimatedCameraMove enables it
 * and sets startFollow. startPos is the camera's own transform, so each step covers
 * trackSpeed*deltaTime of the remaining gap.
 */
using System;
using UnityEngine;

[Serializable]
public class SideCameraLogic : MonoBehaviour
{
	public Transform trackingPosition;

	public Transform lastTrackingPosition;

	public Transform startPos;

	public float trackSpeed;

	public bool startFollow;

	public SideCameraLogic()
	{
		startFollow = false;
	}

	public void FixedUpdate()
	{
		if (trackingPosition && startFollow)
		{
			transform.Translate((trackingPosition.position - startPos.position) * (trackSpeed * Time.deltaTime), Space.World);
			transform.rotation = Quaternion.Lerp(startPos.rotation, trackingPosition.rotation, Time.deltaTime * trackSpeed);
		}
	}

	public void StartAnimatedCameraMove(float trackSpd, Transform finishSpot)
	{
		camera.enabled = true;
		trackSpeed = trackSpd;
		// lastTrackingPosition becomes this camera's own transform, not the previous target.
		lastTrackingPosition = transform;
		startPos = transform;
		trackingPosition = finishSpot;
		startFollow = true;
	}

	public void Main()
	{
	}
}
