/*
 * Registers its GameObject with SoundManager.instSM as sound channel 1 or 2 according to which;
 * other values register nothing.
 */
using UnityEngine;

[System.Serializable]
public class SMReportIn : MonoBehaviour {
	
public int which;
	
public void Awake(){

	switch (which){
		case 1:
			SoundManager.instSM.soundChannel1 = gameObject;
			break;
		
		case 2:
			SoundManager.instSM.soundChannel2 = gameObject;
			break;
	}
	
}
}
