/*
 * Loops and plays the renderer's main texture, setting its loop property and calling Play through
 * reflection on its runtime type.
 */
using UnityEngine;

[System.Serializable]
public class BasicMoviePlayer : MonoBehaviour {

public void Start () {
	
	GetComponent<Renderer>().material.mainTexture.GetType().GetProperty("loop").SetValue(GetComponent<Renderer>().material.mainTexture, true, null);
	GetComponent<Renderer>().material.mainTexture.GetType().GetMethod("Play").Invoke(GetComponent<Renderer>().material.mainTexture, new object[] { });
}
}
