/*
 * Component with no behaviour; its constructor and Main do nothing.
 */
using UnityEngine;


[System.Serializable]
public class CoolCamControl : MonoBehaviour
{

	public  CoolCamControl () {}
    
    
	public void  Main () {}

}
