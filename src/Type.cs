/*
 * Enumerates X, Y and both, with explicit values 0, 1 and 2.
 */
using UnityEngine;

[System.Serializable]
public enum Type
{
	X = 0,
	Y = 1,
	XandY = 2
}
