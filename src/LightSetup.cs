/*
 * Sets the attached Light's shadows at start from Game.inst.pbsCastShadows: 0 none, 1 hard, 2
 * soft; other values leave them unchanged.
 */
using UnityEngine;

[System.Serializable]
public class LightSetup : MonoBehaviour {

public void  Start (){
	
	int pbsCastShadows = Game.inst.pbsCastShadows;

	switch (pbsCastShadows){
		case 0:
			(GetComponent(typeof(Light)) as Light).shadows = LightShadows.None;
			break;
		case 1:
			(GetComponent(typeof(Light)) as Light).shadows = LightShadows.Hard;
			break;
		case 2:
			(GetComponent(typeof(Light)) as Light).shadows = LightShadows.Soft;
			break;
		default:
			break;		
	}
}
}
