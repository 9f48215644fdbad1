/*
 * Each Fire press shows frame stepNum of the linked AnimatedTextureUV through StepUV.
 */
using UnityEngine;

[System.Serializable]
public class Test : MonoBehaviour {

public AnimatedTextureUV UVscript;

public int stepNum = 0;

public void  Update (){

	if (Input.GetButtonDown("Fire")){
		UVscript.StepUV(stepNum);
	}

}
}
