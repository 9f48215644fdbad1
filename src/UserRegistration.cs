/*
 * Shows a registration window and then a start screen. OnGUI draws one window with id 0. While
 * changeWindow is false, the window holds the activation code and email fields. The register
 * button sets changeWindow, and from the next OnGUI call the same window shows a button that loads
 * levelName.
 */
using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Basic Start on adding user reg
/// </summary>
[Serializable]
public class UserRegistration : UnityEngine.MonoBehaviour
{
    //set these from game.inst - make sure icon resolves in size, to a good windows icon, else, it disappears forever!
    public UnityEngine.Texture2D icon;

    public UnityEngine.GUISkin skin;

    public string levelName = string.Empty;

    private UnityEngine.Rect windowOne;

    private bool changeWindow = false;

    public string emailAddress = "player@mail.example";

    public string actCode = "0000-0000-0000-0000-0000";
	// Use this for initialization
	public void Start ()
	{
	    // Centres a 300 by 200 window using offsets of 150 and 125. On a 1024 by 768 screen it
	    // starts at x 362, y 259.
	    this.windowOne = new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 - 125, 300, 200);
	}

    public void OnGUI()
    {
	    UnityEngine.GUI.skin = this.skin;
	    if(!this.changeWindow)
        {
	        // Saves the returned rect each time, so the window stays where the player drags it.
	        // The window id passed to the callback is not used.
	        this.windowOne = UnityEngine.GUI.Window(0, this.windowOne, windowID => this.DoRegoScreen1(), "Please Enter Registration Details:");
        }
        else 
        {
	        this.windowOne = UnityEngine.GUI.Window(0, this.windowOne, windowID => this.DoRegoScreen2(), "Thank You, This Is Registered!");
        }
    }

    private void DoRegoScreen1()
    {
	    UnityEngine.GUILayout.Space(2);
	    UnityEngine.GUILayout.Label("Activation Code:");
	    UnityEngine.GUILayout.Space(1);
	    // Reads the typed text back every frame, up to 50 characters.
	    this.actCode = UnityEngine.GUILayout.TextField(this.actCode, 50);
	    UnityEngine.GUILayout.Space(5);
	    UnityEngine.GUILayout.Label("Email Address:");
	    UnityEngine.GUILayout.Space(1);
	    this.emailAddress = UnityEngine.GUILayout.TextField(this.emailAddress, 50);
	    UnityEngine.GUILayout.Space(5);
	    if(UnityEngine.GUILayout.Button("Register Game.inst..."))
        {
	        // Only this flag changes; no code here checks or sends the code or the email.
	        this.changeWindow = true;
	    }
    }

    private void DoRegoScreen2()
    {
	    if(UnityEngine.GUILayout.Button("Start Game"))
        {
	        UnityEngine.Application.LoadLevel(this.levelName);
	    }
    }

    //Main loop
    public void Main()
    {
	}
}
