/*
 * Destroys its own game object timeOut seconds after Awake, and at Start plays attached audio if
 * the game allows sound effects.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	public void Awake()
	{
		Invoke ( "DestroyNow", timeOut );
	}
	
	public void Start()
	{
		if (audio && Game.inst.pbsCanSFX)
			audio.Play();
	}
	
	public void DestroyNow()
	{
		// Detached children stay in the scene when this object is destroyed.
		if ( detachChildren )
			transform.DetachChildren();
		
		DestroyObject ( gameObject );
	}
}
