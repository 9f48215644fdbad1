using UnityEngine;

[System.Serializable]
public class radarDish : MonoBehaviour
{
	public float rotSpeed = 1.0f;
  	
	public  radarDish () {}
	
	// continual spin (yes this is a literal way of saying rotate the dish constantly)
	public void  Update () {transform.Rotate(Vector3.up * Time.deltaTime * rotSpeed);}


	public void  Main () {}
}
