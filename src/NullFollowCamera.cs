/*
 * Moves this object onto camTransform's position each LateUpdate when one is set.
 */
using UnityEngine;

[System.Serializable]
public class NullFollowCamera : MonoBehaviour {

public Transform camTransform;

public void LateUpdate () {
	if (camTransform)
		transform.position=camTransform.position;
		}
}
