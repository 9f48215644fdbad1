/*
 * Defines a component whose Update method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class RotateTexture : MonoBehaviour {
 
 public void Update () {
 }
}
