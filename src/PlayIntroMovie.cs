/*
 * Plays the intro movie on the GUITexture with its audio, then loads the 00Demo scene when the
 * movie stops or the player presses mouse, enter, return, escape or space. Skipping is allowed at
 * once except on the Windows player, where Invoke enables it after two seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUITexture))]
[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class PlayIntroMovie : MonoBehaviour {

private string levelToLoad  = "00Demo";

private float levelLoadDelay  = 3.0f;

private bool canSkip  = false;

public IEnumerator  Start (){

	(guiTexture.texture as MovieTexture).Play();
	if (audio)
	audio.Play();

	yield return null;

	StartCoroutine(WaitForAudioToFinish());
	
	if (Application.platform == RuntimePlatform.WindowsPlayer)
		Invoke("StupidPCWait",2);
		else
		canSkip = true;
}

public void Update() {

	if (canSkip) {
		if (Input.GetKey("mouse 0")) CheckHSNow();	// Test for mouse
		if (Input.GetKey("enter")) CheckHSNow();	// Test for enter
		if (Input.GetKey("return")) CheckHSNow();	// Test for return
		if (Input.GetKey("escape")) CheckHSNow();	// Test for escape
		if (Input.GetKey("space")) CheckHSNow();	// Test for space key
	}
}

public IEnumerator WaitForAudioToFinish(){
	
	// Polls once per frame, and the scene loads on the first frame isPlaying is false.
	while ((guiTexture.texture as MovieTexture).isPlaying)
		yield return null;

	print("movie finished!");
	CheckHSNow();

}

public void CheckHSNow() {
	Application.LoadLevel(levelToLoad);

}

public void StupidPCWait() {
	canSkip = true;
}


}
