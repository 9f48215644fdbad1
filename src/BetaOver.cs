/*
 * Shows a beta-expired window near the screen centre with mySkin, whose OK button quits the
 * application.
 */
using UnityEngine;

[System.Serializable]
public class BetaOver : MonoBehaviour {

public GUISkin mySkin;

private Rect largeDialog = new Rect(Screen.width / 2 - 160, Screen.height / 2 - 85, 400, 150);
public void  OnGUI (){
    GUI.skin = mySkin;
    // Storing the returned rect keeps the window where the user drags it.
    largeDialog = GUI.Window(0, largeDialog, DoDialog, "BETA has expired!");
}


void  DoDialog (int windowID){
    GUILayout.Space(15);
	GUILayout.Label("Thank you from the Quamelin Team for you participation.");
	GUILayout.Space(15);
	if (GUILayout.Button("OK")) {
		Application.Quit();
	}
}
}
