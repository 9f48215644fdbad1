/*
 * Marks this component to survive scene loads, then destroys it on application quit.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroy : MonoBehaviour {

public void Awake () {
   DontDestroyOnLoad (this);
}

public void OnApplicationQuit () {
	Destroy(this);
}
}
