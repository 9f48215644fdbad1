using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes OnGUI run in the editor as well, so the layout can be checked without
/// playing.
/// </summary>
[System.Serializable]
[ExecuteInEditMode]
public class GUITester : MonoBehaviour
{
	// variables - might as well go here.. or they get badly out of place shortly hereafter!...
	public GUISkin mySkin;
	
	public string clickerText;
	
	public Texture2D bgImg;
	
	public  GUITester () {}
	
	
	
	// let's draw more gui goodies!...
	public void  OnGUI () {
		// skin
		GUI.skin=mySkin;
		
		
		// Offsets inside this group are relative to (20,20), so the right button at x=222 sits at
		// 242 on screen.
		GUI.BeginGroup(new Rect(20,20,300,64));
	 		// GUI.Button returns true only on the frame the click is released, so the text changes
	 		// once per click.
	 		if (GUI.Button(new Rect(0,0,32,64), "", "clickerbtnlft"))
	 			
	 			clickerText = "left";
	 			
	 		// The label shows the same string that the text field to the right edits, so either
	 		// control can change it.
	 		GUI.Label(new Rect(32,0,32,64),clickerText,"clickertxtarea");
	 		
	 		if (GUI.Button(new Rect(222,0,32,64), "", "clickerbtnrgt"))
	 			
	 			clickerText = "right";
		GUI.EndGroup();
		
		
		//nice looking label text field
		clickerText = GUI.TextField(new Rect(320,20,300,38),clickerText);
		
		
		// play button
		GUI.Button(new Rect(150,300,200,40), "Play Game","playbutton");
			
			
		//Setup Button
		GUI.Button(new Rect(300,400,140,32), "Setup","lefttab");
		
	}
	

	
	// Use this for initialization
	public void  Main () {}
}
