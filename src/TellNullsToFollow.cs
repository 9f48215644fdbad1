/*
 * On Awake, points camTransform on the NullFollowCamera of both __BGMusic and __MenuMusic at this
 * transform. Both objects must exist.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TellNullsToFollow : MonoBehaviour
{
	public void Awake()
	{
		GameObject bgMusic = GameObject.Find("__BGMusic");
		GameObject menuMusic = GameObject.Find("__MenuMusic");
		RuntimeServices.SetProperty(bgMusic.GetComponent(typeof(NullFollowCamera)), "camTransform", transform);
		RuntimeServices.SetProperty(menuMusic.GetComponent(typeof(NullFollowCamera)), "camTransform", transform);
	}

	public void Main()
	{
	}
}
