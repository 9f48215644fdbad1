/*
 * Keeps the attached Light's shadows in step with Game.inst.pbsCastShadows, reapplying them
 * whenever Update sees the setting differ from the last applied value.
 */
using UnityEngine;

[System.Serializable]
public class LightSetupLive : MonoBehaviour {

private int previous;

public void  Start (){
		
	SetShadows();
	previous = Game.inst.pbsCastShadows;
}

public void  Update (){
		
	if (Game.inst.pbsCastShadows != previous) {
		SetShadows();
		previous = Game.inst.pbsCastShadows;
	}
}

public void  SetShadows (){
	
	int pbsCastShadows = Game.inst.pbsCastShadows;

	// 0 gives no shadows, 1 hard, 2 soft; any other value leaves them as they are.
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
