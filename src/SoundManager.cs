/*
 * Awake stores the instance in the static instSM, so other code can reach this object's two sound
 * channels.
 */
using UnityEngine;

[System.Serializable]
public class SoundManager : MonoBehaviour {

public static SoundManager instSM;

public GameObject soundChannel1;
public GameObject soundChannel2;

public void Awake () {
	instSM = this;
}
}
