/*
 * Schedules dropship flights toward a ground point. PlanNewDropShipRun lifts the target by yOffset
 * and picks a random waypoint tagged bomberWP. DropShipRun then waits 10 to 24 seconds and
 * network-spawns the ship there, handing it the lifted point. dropCount, seeded in Awake, caps how
 * many ships are spawned.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DropShipCommandLogic : MonoBehaviour
{
	public Transform dropship;

	public int yOffset;

	public GameObject[] startPositions;

	public Vector3 flyTo;

	public Vector3 dropTo;

	private int dropCount;

	public DropShipCommandLogic()
	{
		yOffset = 100;
	}

	public void Awake()
	{
		dropCount = Game.inst.numCPUsSpawn;
		startPositions = GameObject.FindGameObjectsWithTag("bomberWP");
	}

	public void PlanNewDropShipRun(Vector3 v)
	{
		dropTo = v;
		flyTo = new Vector3(dropTo.x, dropTo.y + yOffset, dropTo.z);
		// At least one bomberWP object must exist, since with none Range(0, 0) returns 0 and the
		// empty array is indexed.
		Transform startTransform = startPositions[UnityEngine.Random.Range(0, startPositions.Length)].transform;
		StartCoroutine_Auto(DropShipRun(flyTo, startTransform));
	}

	public IEnumerator DropShipRun(Vector3 ft, Transform startPos)
	{
		if (dropCount > 0)
		{
			int delay = UnityEngine.Random.Range(10, 25);
			yield return new WaitForSeconds(delay);
			if (Game.inst.beginPlay)
			{
				Transform ship = (Transform)UnityEngine.Network.Instantiate(dropship, startPos.position, startPos.rotation, 0);
				DropShipLogic shipLogic = (DropShipLogic)ship.GetComponent(typeof(DropShipLogic));
				if (shipLogic)
				{
					shipLogic.flyTo = ft;
					shipLogic.yOffset = yOffset;
				}
				// The drop is only counted when play has begun, so a run skipped because beginPlay
				// was false does not use one up.
				dropCount = dropCount - 1;
			}
		}
	}

	public Quaternion RandomRotation()
	{
		return default(Quaternion);
	}

	public void Main()
	{
	}
}
