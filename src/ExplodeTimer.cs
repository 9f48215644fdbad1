using System;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Generic timer used to auto explode :)
/// </summary>
[Serializable]
public class ExplodeTimer : UnityEngine.MonoBehaviour
{
    public float timeOut = 1.0f;
    public bool detachChildren = false;
	// Use this for initialization
	public void Awake ()
	{
	    // The timer is scheduled in Awake, so timeOut must be set before activation. Changing it
	    // later has no effect.
	    Invoke("DestroyNow", timeOut);
	}
	
	public void Start ()
	{
    	if (this.audio && Game.inst.pbsCanSFX)
            this.audio.Play();
	}

    public void DestroyNow()
    {
    	// Detaching the children lets them survive the parent's destruction.
    	if(detachChildren)
            this.transform.DetachChildren();
        UnityEngine.Object.DestroyObject(this.gameObject);
    }

    //Main loop
    public void Main()
    {
	}
}
