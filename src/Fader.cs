/*
 * Fades a GUITexture's alpha toward zero once the delay from Game.inst.times[1] runs out, then
 * destroys its GameObject. Fade can also fade in up to alpha 0.5.
 */
using UnityEngine;

[System.Serializable]
public class Fader : MonoBehaviour {

public float fadeDuration  = 0.5f;
private float initialDelay;
private float timeLeft  = 0.5f;
private bool done  = false;

public void Awake () {

	initialDelay = Game.inst.times[1];
	timeLeft = fadeDuration;

}

public void Update () {
	if (initialDelay > 0)
		initialDelay -= Time.deltaTime;
	else
		Fade (false);

	// done is set only on the frame after alpha reaches its end value, so the object lasts one
	// extra frame.
	if (done) Destroy(gameObject);

}

public void Fade (bool dir)
{
	float lerpAmount;
	Color color;
	
	if (dir) // Fade in
	{
		if (guiTexture.color.a < 0.5f)
		{
			timeLeft -= Time.deltaTime;
			lerpAmount = timeLeft / fadeDuration;
			color = guiTexture.color;
			color.a = (0.5f - (lerpAmount / 2));
			guiTexture.color = color;
		}
		else
		{
			done = true;
			timeLeft = fadeDuration;
		}	
	}
	else // Fade out
	{
		if (guiTexture.color.a > 0)
		{
			timeLeft -= Time.deltaTime;
			lerpAmount = timeLeft / fadeDuration;
			color = guiTexture.color;
			// With fadeDuration 0.5 and 0.1 seconds left, lerpAmount is 0.2 and alpha becomes 0.1.
			color.a = (lerpAmount / 2);
			guiTexture.color = color;
		}
		else
		{
			done = true;
			timeLeft = fadeDuration;
		}
	}
}
}
