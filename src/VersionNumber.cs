/*
 * Start fetches the latest version string from a web server while OnGUI shows the build number. If
 * the reply differs from the build number, OnGUI also shows a download button; until the request
 * finishes, only the label appears.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class VersionNumber : MonoBehaviour
{
	
	public GUISkin mySkin;
	
	private Rect versionPosRect;
	private bool download = false;
	private string ver = String.Empty;
	    
	public IEnumerator Start()
	{
		// The rect is 400 by 20, placed 10 pixels in from the right edge; on an 800-wide screen, x
		// is 390.
		versionPosRect = new Rect(Screen.width - 410, 5, 400, 20);
		
		WWW w = new WWW ("http://games.turretwars.example/checkversion.asp?game=3");
		
		yield return w;
					
		if (w.error == null)
		{
			// A failed request, a matching build number or "N/A" leaves download false.
			if (w.data.ToString() == Game.inst.buildNumber.ToString() || w.data.ToString() == "N/A")
			{
				download = false;
			}
			else
			{
				download = true;
				ver = w.data.ToString();
			}
		}
		w = null;
	}
	
	public void OnGUI()
	{
		GUI.skin = mySkin;
		
		
		if (download)
		{
			// The button sits directly below the label.
			if (GUI.Button (new Rect(versionPosRect.x, versionPosRect.y + versionPosRect.height, versionPosRect.width, versionPosRect.height), "New version (v" + ver + ") available - Click here to download", "title"))
				Application.OpenURL("http://games.turretwars.example/tw_mp.aspx");
		}
		
		GUI.Label ( versionPosRect, "Turret Wars Demo v" + Game.inst.buildNumber.ToString() + " - 2008 Quamelin Pty Ltd", "title" );
	}
}
