/*
 * Draws a row of icon buttons at the top centre of the screen and a box under it that names the
 * selected tab. The index comes back from GUI.Toolbar and is stored, so the selection stays the
 * same from one frame to the next.
 */
using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Works great, and is generic enough for to s implement ..
/// </summary>
[Serializable]
public class Toolbar : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin skin;

    private int selectedToolbar = 0;

    public string[] toolbarStrings = new string[] { "One", "Two" };

    public UnityEngine.Texture2D[] icons;

    public UnityEngine.Rect tbPos = new UnityEngine.Rect(32, 32, UnityEngine.Screen.width - 100, 30);

    public UnityEngine.Rect boxPos = new UnityEngine.Rect(32, 32, UnityEngine.Screen.width - 100, 30);

    // Use this for initialization
    public void Start ()
	{
	    // With a 1024-pixel-wide screen, the width is 924, so x = 512 - 462 = 50.
	    this.tbPos.x = UnityEngine.Screen.width / 2 - this.tbPos.width / 2;
	    this.boxPos.x = UnityEngine.Screen.width / 2 - this.boxPos.width / 2;
	}
	
	public void OnGUI ()
	{
	    UnityEngine.GUI.skin = this.skin;
	    // One button is drawn per entry in icons, so the index runs from 0 up to the number of
	    // icons minus one.
	    this.selectedToolbar = UnityEngine.GUI.Toolbar(this.tbPos, this.selectedToolbar, this.icons);
	    if(UnityEngine.GUI.changed)
		    print("The toolbar was clicked");
	    // Only indices 0 to 4 have a box; a sixth icon or more would show no box for those tabs.
	    int selected = this.selectedToolbar;
        if (selected == 0)
        {
	        UnityEngine.GUI.Box(this.boxPos, "Tab One");
	    }
        else if (selected == 1)
        {
	        UnityEngine.GUI.Box(this.boxPos, "Tab Two");
	    }
        else if (selected == 2)
        {
	        UnityEngine.GUI.Box(this.boxPos, "Tab Three");
	    }
        else if (selected == 3)
        {
	        UnityEngine.GUI.Box(this.boxPos, "Tab Four");
	    }
        else if (selected == 4)
        {
	        UnityEngine.GUI.Box(this.boxPos, "Tab Five");
	    }
	}

    //Main loop
    public void Main()
    {
	}
}
