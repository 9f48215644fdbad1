/*
 * Waits frame by frame until Game.inst.beginPlay is true, then shrinks the icon's X and Z scale on
 * levels whose name contains Ring or Alpine, and hides non-turret icons above difficulty 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapIconOnOff : MonoBehaviour {

public bool turret  = false;

public IEnumerator  Start (){

	while (!Game.inst.beginPlay)
		yield return null;
	
	// A level name containing both words is scaled twice, to 0.5 times 0.75 = 0.375 of its first
	// size.
	if(Game.inst.scoreAndStats ["level"].ToString().IndexOf("Ring") != -1){
		float newX = transform.localScale.x * 0.5f;
		transform.localScale = new Vector3(newX, transform.localScale.y, transform.localScale.z);
		float newZ = transform.localScale.z * 0.5f;
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, newZ);
	}
	
	if(Game.inst.scoreAndStats ["level"].ToString().IndexOf("Alpine") != -1){
		float newX2 = transform.localScale.x * 0.75f;
		transform.localScale = new Vector3(newX2, transform.localScale.y, transform.localScale.z);
		float newZ2 = transform.localScale.z * 0.75f;
		transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, newZ2);
	}
	
	if (Game.inst.pprefsGameDifficulty > 2){
		if (!turret){
			renderer.enabled = false;
		}
	}
		
		

}
}
