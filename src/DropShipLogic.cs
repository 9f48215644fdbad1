/*
 * Drives one spawned dropship through its whole run. Start glides the ship to flyTo and records
 * that hover point as dropFrom. It then waits for GetDropTo to pick a landing point before Drop
 * runs. Drop descends, lowers the child Sphere to the ground, spawns a random network turret
 * there, then climbs back, shrinks and destroys the ship. Game.inst.dropShipSent is true from the
 * landing until the ship is removed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DropShipLogic : MonoBehaviour
{
	public Vector3 dropTo;

	public Vector3 dropFrom;

	public int yOffset;

	public Transform cpuPrefab1;

	public Transform cpuPrefab2;

	public Transform cpuPrefab3;

	public Transform cpuPrefab4;

	public float dropshipGroundOffset;

	public Vector3 flyTo;

	public DropShipSphereLogic energySphereBrain;

	public Transform sp;

	public DropShipLogic()
	{
		dropshipGroundOffset = 1.5f;
	}

	public void Awake()
	{
	}

	public IEnumerator Start()
	{
		if (audio && Game.inst.pbsCanSFX)
		{
			audio.Play();
		}
		// Lerp with Time.deltaTime covers a fixed fraction of the remaining gap each frame, so the
		// ship slows near flyTo. The 0.07 threshold ends an approach that would otherwise never
		// arrive.
		while (Vector3.Distance(flyTo, transform.position) > 0.07f)
		{
			transform.position = Vector3.Lerp(transform.position, flyTo, Time.deltaTime * 1f);
			yield return null;
		}
		dropFrom = transform.position;
		yield return StartCoroutine_Auto(GetDropTo());
		StartCoroutine_Auto(Drop());
	}

	public IEnumerator Drop()
	{
		float returnSpeed = 0.001f;
		sp = transform.Find("Sphere");
		yield return new WaitForSeconds(UnityEngine.Random.Range(2, 6));
		// The hull stops dropshipGroundOffset (1.5) units short of the ground point, and the
		// Sphere then travels the rest of the way.
		while (Vector3.Distance(dropTo, transform.position) > dropshipGroundOffset)
		{
			transform.position = Vector3.Lerp(transform.position, dropTo, Time.deltaTime * 1f);
			yield return null;
		}
		while (Vector3.Distance(dropTo, sp.position) > 0.07f)
		{
			sp.position = Vector3.Lerp(sp.position, dropTo, Time.deltaTime * 1f);
			yield return null;
		}
		Game.inst.dropShipSent = true;
		SpawnNewTurret();
		// returnSpeed grows by 0.0012 each frame, so the climb starts almost still and speeds up;
		// after 100 frames the factor is 0.121 times deltaTime.
		while (Vector3.Distance(dropFrom, transform.position) > 1f)
		{
			transform.position = Vector3.Lerp(transform.position, dropFrom, Time.deltaTime * returnSpeed);
			returnSpeed += 0.0012f;
			yield return null;
		}
		// Ten steps of 0.05 per axis take 0.5 off each scale component, so a unit-scale ship ends
		// at 0.5.
		for (int step = 0; step < 10; step = step + 1)
		{
			Vector3 scaleX = transform.localScale;
			scaleX.x = transform.localScale.x - 0.05f;
			transform.localScale = scaleX;
			Vector3 scaleY = transform.localScale;
			scaleY.y = transform.localScale.y - 0.05f;
			transform.localScale = scaleY;
			Vector3 scaleZ = transform.localScale;
			scaleZ.z = transform.localScale.z - 0.05f;
			transform.localScale = scaleZ;
			yield return null;
		}
		Game.inst.dropShipSent = false;
		UnityEngine.Network.Destroy(gameObject);
	}

	public IEnumerator GetDropTo()
	{
		RaycastHit hit = default(RaycastHit);
		int offsetX;
		int offsetZ;
		int axisRoll = 0;
		int directionRoll = 0;
		int stepX = 0;
		int stepZ = 0;
		bool found = false;
		Vector3 up = transform.TransformDirection(Vector3.up);
		int angle = 90;
		int attempts = 1;
		// Level names containing Monoliths or Ring probe straight below the ship. Lava allows an
		// integer offset of -5 to 4 on each axis, and other levels -12 to 11.
		if (Game.inst.levels[Game.inst.pprefsWhichLevel].IndexOf("Monoliths") != -1)
		{
			offsetX = 0;
			offsetZ = 0;
		}
		else
		{
			if (Game.inst.levels[Game.inst.pprefsWhichLevel].IndexOf("Ring") != -1)
			{
				offsetX = 0;
				offsetZ = 0;
			}
			else
			{
				if (Game.inst.levels[Game.inst.pprefsWhichLevel].IndexOf("Lava") != -1)
				{
					offsetX = UnityEngine.Random.Range(-5, 5);
					offsetZ = UnityEngine.Random.Range(-5, 5);
				}
				else
				{
					offsetX = UnityEngine.Random.Range(-12, 12);
					offsetZ = UnityEngine.Random.Range(-12, 12);
				}
			}
		}
		Vector3 origin = new Vector3(dropFrom.x + offsetX, dropFrom.y, dropFrom.z + offsetZ);
		while (!found)
		{
			// One probe is tested per frame, and the loop has no cap on tries, so it runs until a
			// hit passes.
			yield return null;
			// Accepts only terrain-tagged hits sloped under 33 degrees from the ship's up
			// direction; a miss walks on like a rejected hit.
			if (Physics.Raycast(origin, Vector3.down, out hit) && (angle = (int)Vector3.Angle(hit.normal, up)) < 33 && hit.transform.tag.IndexOf("terrain") != -1)
			{
				found = true;
			}
			else
			{
				// Each rejected probe moves one axis by 2 units: minus for direction rolls 1 to 5
				// and plus for 6 to 9, on X for axis rolls 1 to 5 and on Z otherwise. The walk is
				// relative to dropFrom, so the first random offset is dropped after a miss.
				attempts = attempts + 1;
				axisRoll = UnityEngine.Random.Range(1, 10);
				directionRoll = UnityEngine.Random.Range(1, 10);
				if (directionRoll < 6)
				{
					if (axisRoll < 6)
					{
						stepX = stepX - 2;
					}
					else
					{
						stepZ = stepZ - 2;
					}
				}
				else if (axisRoll < 6)
				{
					stepX = stepX + 2;
				}
				else
				{
					stepZ = stepZ + 2;
				}
				origin = new Vector3(dropFrom.x + stepX, dropFrom.y, dropFrom.z + stepZ);
			}
		}
		dropTo = hit.point;
		// A hit exactly at the world origin is treated as no result and replaced by the point
		// yOffset below dropFrom.
		if (dropTo == Vector3.zero)
		{
			Vector3 fallback = dropFrom;
			fallback.y = fallback.y - yOffset;
			dropTo = fallback;
		}
	}

	public void SpawnNewTurret()
	{
		// Range(1, 5) yields 1 to 4, so one of the four prefabs is always chosen and the default
		// branch is not reached.
		int choice = UnityEngine.Random.Range(1, 5);
		Transform prefab;
		switch (choice)
		{
		case 1:
			prefab = cpuPrefab1;
			break;
		case 2:
			prefab = cpuPrefab2;
			break;
		case 3:
			prefab = cpuPrefab3;
			break;
		case 4:
			prefab = cpuPrefab4;
			break;
		default:
			prefab = cpuPrefab2;
			break;
		}
		Transform spawned = (Transform)UnityEngine.Network.Instantiate(prefab, dropTo, transform.rotation, 0);
		spawned.name = "DSCPU";
		// This removes the Sphere child lowered onto dropTo, and it needs sp to have been set by
		// Drop first.
		UnityEngine.Network.Destroy(sp.gameObject);
	}

	public void DestroyThisDropshipNow()
	{
		// Clears dropShipSent the same way the end of Drop does, for a ship removed before its run
		// finishes.
		Game.inst.dropShipSent = false;
		UnityEngine.Network.Destroy(gameObject);
	}

	public void Main()
	{
	}
}
