/*
 * Moves the main camera each physics step toward a tracking target and adds a decaying shake after
 * a hit. With animateCamera off, the camera snaps to trackingPosition. Otherwise it eases toward
 * trackingPosition at trackSpeed. The start methods swap targets and keep the previous one in
 * lastTrackingPosition, which ReturnToTurretPos restores. SetHit starts the wobble that
 * FixedUpdate plays out, and SetOverviewCam hands the camera to a MouseOrbit aimed at overviewCam.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MainPanoCameraLogic : MonoBehaviour
{
	public Camera sideCam;

	public SideCameraLogic sideCamLogic;

	public Transform trackingPosition;

	public Transform lastTrackingPosition;

	public PlayerMainLogic myTurretsBrain;

	public Transform overviewCam;

	public Vector3 noTurretPos;

	public Quaternion noTurretRot;

	public float timeAtStart;

	public Transform startPos;

	public float trackSpeed;

	public bool following;

	public float sharpness;

	public float flytime;

	private Vector3 localPos;

	private float pauseDelay;

	private object act_sharpness;

	public float startingWobbleDistance;

	public float distanceDecrease;

	public float wobbleSpeed;

	public int numberOfWobbles;

	public float tiltAmplifier;

	private bool isHit;

	private float hitTime;

	private float tiltHitTime;

	private float originalPosition;

	private float originalTilt;

	private float wobbleDistance;

	private int wobbleNumber;

	public MainPanoCameraLogic()
	{
		following = false;
		sharpness = 10f;
		flytime = 0f;
		pauseDelay = 0.8f;
		startingWobbleDistance = 0.8f;
		distanceDecrease = 0.5f;
		wobbleSpeed = 55f;
		numberOfWobbles = 3;
		tiltAmplifier = 1.8f;
		isHit = false;
		hitTime = 0f;
		tiltHitTime = 0f;
		originalPosition = 0f;
		originalTilt = 0f;
		wobbleDistance = 0f;
		wobbleNumber = 0;
	}

	public void FixedUpdate()
	{
		if (!Game.inst.animateCamera)
		{
			if (trackingPosition != null)
			{
				transform.position = trackingPosition.position;
				transform.rotation = trackingPosition.rotation;
			}
		}
		else if (Game.inst.missileCamFollow)
		{
			if (trackingPosition != null)
			{
				transform.Translate((trackingPosition.position - startPos.position) * (trackSpeed * Time.deltaTime), Space.World);
				transform.rotation = Quaternion.Lerp(startPos.rotation, trackingPosition.rotation, Time.deltaTime * trackSpeed);
			}
			float height = transform.position.y * 1f;
			Vector3 position = transform.position;
			position.y = height;
			transform.position = position;
		}
		else if (trackingPosition != null)
		{
			// startPos is this camera's own transform, so the offset is the remaining gap and each
			// step covers trackSpeed*deltaTime of it. The rotation lerp likewise starts from the
			// current rotation, which gives an easing approach.
			transform.Translate((trackingPosition.position - startPos.position) * (trackSpeed * Time.deltaTime), Space.World);
			transform.rotation = Quaternion.Lerp(startPos.rotation, trackingPosition.rotation, Time.deltaTime * trackSpeed);
		}
		if (isHit)
		{
			// phase runs from 0 to 2π over one wobble, so at wobbleSpeed 55 one cycle lasts about
			// 0.114 seconds.
			float phase = (Time.time - hitTime) * wobbleSpeed;
			float tiltPhase = (Time.time - tiltHitTime) * wobbleSpeed;
			float newHeight = originalPosition + Mathf.Sin(phase) * wobbleDistance;
			Vector3 localPosition = transform.localPosition;
			localPosition.y = newHeight;
			transform.localPosition = localPosition;
			// Tilt uses tiltHitTime, which is not reset per cycle, and divides by
			// numberOfWobbles*2. With 3 wobbles it swings with six times the period of the height
			// bob.
			float newTilt = originalTilt + Mathf.Sin(tiltPhase / (numberOfWobbles * 2)) * tiltAmplifier;
			Vector3 eulerAngles = transform.eulerAngles;
			eulerAngles.z = newTilt;
			transform.eulerAngles = eulerAngles;
			// Each finished cycle restarts phase and multiplies the amplitude by distanceDecrease,
			// giving 0.8, 0.4 and 0.2 with the defaults. After the last wobble the stored height
			// and tilt are restored.
			if (phase > Mathf.PI * 2f)
			{
				hitTime = Time.time;
				wobbleDistance *= distanceDecrease;
				wobbleNumber = wobbleNumber - 1;
				if (wobbleNumber == 0)
				{
					isHit = false;
					Vector3 restPosition = transform.localPosition;
					restPosition.y = originalPosition;
					transform.localPosition = restPosition;
					Vector3 restAngles = transform.eulerAngles;
					restAngles.z = originalTilt;
					transform.eulerAngles = restAngles;
				}
			}
		}
	}

	public void StartAnimatedCameraMove(Transform finishSpot)
	{
		trackSpeed = 2f;
		lastTrackingPosition = trackingPosition;
		startPos = transform;
		trackingPosition = finishSpot;
	}

	public IEnumerator StartMainCamFollow(Transform pos)
	{
		isHit = false;
		myTurretsBrain.camAtBarrel = false;
		trackSpeed = 10f;
		lastTrackingPosition = trackingPosition;
		// The target switches only after 0.2 seconds, and only if pos still exists by then.
		yield return new WaitForSeconds(0.2f);
		if (pos)
		{
			localPos = pos.transform.InverseTransformPoint(transform.position);
			trackingPosition = pos;
			startPos = transform;
		}
	}

	public void StartSideCamFollow(Transform pos)
	{
		sideCamLogic.StartAnimatedCameraMove(10f, pos);
	}

	public void StoreDeadTurretPos(Transform pos)
	{
		noTurretPos = pos.position;
		noTurretRot = pos.rotation;
	}

	public IEnumerator ReturnToTurretPos()
	{
		trackSpeed = 2f;
		// The camera pauses on the hit view only when hits are shown and the shell did not
		// self-destruct, and the self-destruct flag is consumed here.
		if (Game.inst.pprefsShowHit && !Game.inst.selfDestructShell)
		{
			yield return new WaitForSeconds(pauseDelay);
		}
		if (Game.inst.selfDestructShell)
		{
			Game.inst.selfDestructShell = false;
		}
		// Without the turret brain the camera keeps its current target, but projectileInFlight is
		// still cleared.
		if (myTurretsBrain)
		{
			myTurretsBrain.ResetInCameraGfx();
			trackingPosition = lastTrackingPosition;
			myTurretsBrain.SetShite();
			myTurretsBrain.camAtBarrel = true;
		}
		Game.inst.projectileInFlight = false;
	}

	public void SetHit()
	{
		isHit = true;
		hitTime = Time.time;
		tiltHitTime = Time.time;
		// These store the rest pose that the wobble oscillates around and restores at the end.
		originalPosition = transform.localPosition.y;
		originalTilt = transform.eulerAngles.z;
		wobbleNumber = numberOfWobbles;
		wobbleDistance = startingWobbleDistance;
	}

	public void SetSideCamPos(Transform pos)
	{
		sideCam.transform.position = pos.position;
	}

	public IEnumerator SetOverviewCam()
	{
		trackingPosition = overviewCam;
		Game.inst.animateCamera = true;
		camera.enabled = true;
		if (sideCam)
		{
			UnityEngine.Object.Destroy(sideCam.gameObject);
		}
		GameObject smudge = GameObject.FindWithTag("cameraSmudge");
		// An object tagged cameraSmudge that carries a GUITexture must exist.
		smudge.guiTexture.enabled = false;
		yield return new WaitForSeconds(5f);
		gameObject.AddComponent(typeof(MouseOrbit));
		MouseOrbit orbit = (MouseOrbit)gameObject.GetComponent(typeof(MouseOrbit));
		orbit.target = overviewCam;
		// After five seconds the orbit script takes over and this component removes itself, which
		// ends its FixedUpdate tracking.
		UnityEngine.Object.Destroy(this);
	}

	public void Main()
	{
	}
}
