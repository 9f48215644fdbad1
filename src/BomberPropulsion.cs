using UnityEngine;

// simple propulsion logic for bomber

[System.Serializable]
public class BomberPropulsion : MonoBehaviour
{
    public float movementSpeed = 0.1f;
    
    public  BomberPropulsion () {}

	/// <summary>
	/// Moves along local forward at movementSpeed units per second, whatever the frame rate.
	/// </summary>
	public void  Update () {
        Vector3 direction = Vector3.forward;
        // so we're a smooth f***er!
        direction *= Time.deltaTime * movementSpeed;
        transform.Translate( direction );
	}

	// Use this for initialization
	public void Main () {}
}
