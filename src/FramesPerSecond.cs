using UnityEngine;

[System.Serializable]
public class FramesPerSecond : MonoBehaviour {
 

public float updateInterval  = 0.5f;
 
private float accum  = 0.0f;											// FPS accumulated over the interval
private int frames  = 0;													// Frames drawn over the interval
private float timeleft;													// Left time for current interval
private float fps;														// what to print
private double lastSample;												// when we last sampled.
 
public void  Start (){		
    timeleft = updateInterval;  
}
 
public void  OnGUI() {
	if (Game.inst.pbsShowFPS){
		GUI.depth = -2;
		GUI.Label(new Rect(5, 5, 300, 30), "FPS: " + Mathf.RoundToInt(fps));
	}
}

public void  Update (){
	++frames;
	// Real time is used, so the reading ignores Time.timeScale.
	double newSample = Time.realtimeSinceStartup;
	double deltaTime = newSample - lastSample;
	lastSample = newSample;
	timeleft -= (float)deltaTime;
	// This averages the per-frame rates. Frames of 10ms and 30ms give (100 + 33.3) / 2 = 66.7, not
	// 50.
	accum += (float)(1 / deltaTime);															// accumulate FPS for time passed	
	// The displayed value changes only once per updateInterval.
	if( timeleft <= 0.0f ){															// Interval ended - update GUI text and start new interval
	    fps = accum/frames;
	    timeleft = updateInterval;
	    accum = 0.0f;
	    frames = 0;
		}	
}
}
