using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Script that fades out smoke emitters. Use to better manage memory and
/// performance after the smoke is no longer visible after effect
/// </summary>
[Serializable]
public class FadeOutSmoke : UnityEngine.MonoBehaviour
{
    public float burnOutDelay = 10;
	// Use this for initialization
	public void Start ()
	{
    	float startDestroyDelay = 0;
	    // Destruction comes at twice burnOutDelay, which gives the emitters burnOutDelay seconds
	    // to die down.
	    startDestroyDelay = this.burnOutDelay * 2;
	    this.Invoke("BurnOut", this.burnOutDelay);
	    this.Invoke("WaitingToDestroy", startDestroyDelay);
	}

    //Phase 1 : Callled on delay function to find all emitters and make them not emit
    public void BurnOut()
    {
        // Only the ParticleEmitters on this object and its children fade.
        foreach(UnityEngine.ParticleEmitter emitter in this.GetComponentsInChildren(typeof(UnityEngine.ParticleEmitter)))
        {
            StartCoroutine(this.FadeOutEmitter(emitter));
	    }
    }

    //Phase 2 : fades out emitter over time only if emitter is found
    public IEnumerator FadeOutEmitter(UnityEngine.ParticleEmitter emitter)
    {
	    bool shouldStop;
	    shouldStop = false;
	    while(!shouldStop)
        {
	        // The loop steps once every two frames. Each step multiplies emission by deltaTime,
	        // roughly 0.016 at 60 fps, so emission is close to zero after one step.
	        yield return null;
	        yield return null;
	        // The loop ends once the emitter has been destroyed.
	        if(emitter)
            {
	            emitter.minEmission = UnityEngine.Mathf.Lerp(0, emitter.minEmission, UnityEngine.Time.deltaTime);
	            emitter.maxEmission = UnityEngine.Mathf.Lerp(0, emitter.maxEmission, UnityEngine.Time.deltaTime);
	        }
            else 
            {
	            shouldStop = true;
	        }
        }
    }

    //Phase 3 : destroys myself when delay has been fulfilled, automatically destroys children
    public void WaitingToDestroy()
    {
	    // Coroutines are stopped first so no fades keep running on emitters that are being
	    // destroyed.
	    this.StopAllCoroutines();
	    UnityEngine.Object.Destroy(this.gameObject);
    }

    //Main loop
    public void Main()
    {
	}
}
