/*
 * Plays an expanding, fading blast. Main turns on the debris particle emitter, then runs Grow.
 * Grow widens the x and z scale each frame until x reaches explosionRadius and then destroys the
 * object. Once x passes fadeStartSize, it also lowers the material alpha. FadeOut and Fade only
 * lower alpha; of the two, only Fade destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Boags of Holding C#
/// Expands object, fading it out over time.
/// </summary>
[Serializable]
public class Expando: UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform debris;
    public float explosionRadius = 8;
    public float expansionSpeed = .1f;
    public float fadeRate = 10.0f;
    public float fadeStartSize = 5.0f;
	// Use this for initialization
	public void Start ()
	{
	    
	}

    /// <summary>
    /// x and z grow by expansionSpeed per second. At 0.1, going from a scale of 1 to 8 takes 70
    /// seconds.
    /// </summary>
    public IEnumerator Grow()
    {
	    while(transform.localScale.x < explosionRadius)
        {
            UnityEngine.Vector3 scale = transform.localScale;
            scale.x = transform.localScale.x + (expansionSpeed * UnityEngine.Time.deltaTime);
            transform.localScale = scale;
            scale = transform.localScale;
            scale.z = transform.localScale.z + (expansionSpeed * UnityEngine.Time.deltaTime);
            transform.localScale = scale;
	        // Alpha falls by fadeRate per second. At 10, an alpha of 1 reaches 0 in about 0.1
	        // seconds, so with the default values the blast turns invisible well before it
	        // finishes growing.
	        if(transform.localScale.x > fadeStartSize)
            {
                UnityEngine.Color color = renderer.material.color;
                color.a = renderer.material.color.a - (fadeRate * UnityEngine.Time.deltaTime);
    	        renderer.material.color = color;
            }
	        yield return null;
        }
	    UnityEngine.Object.Destroy(gameObject);
    }

    public IEnumerator FadeOut()
    {
	    while(renderer.material.color.a > 0)
        {
	        UnityEngine.Color color = renderer.material.color;
	        color.a = renderer.material.color.a - (fadeRate * UnityEngine.Time.deltaTime);
	        renderer.material.color = color;
	        yield return null;
        }
    }

    public IEnumerator Fade()
    {
	    while(renderer.material.color.a >= 0)
        {
	        UnityEngine.Color color = renderer.material.color;
	        color.a = renderer.material.color.a - (fadeRate * UnityEngine.Time.deltaTime);
	        renderer.material.color = color;
	        yield return null;
        }
	    UnityEngine.Object.Destroy(gameObject);
    }

    //Main loop
    public IEnumerator Main()
    {
	    debris.GetComponent<UnityEngine.ParticleEmitter>().emit = true;
	    // Starts the coroutine by its name, so the string must match the method name Grow.
	    yield return StartCoroutine("Grow");
    }
}
