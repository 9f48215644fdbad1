/*
 * Waits delay seconds after start, then loads the scene named by where.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StandardDelay : MonoBehaviour {

public string where;
public float delay  = 1f;

public IEnumerator  Start (){

	yield return new WaitForSeconds(delay);

	Application.LoadLevel(where);
	
}
}
