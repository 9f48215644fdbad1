/*
 * Each frame turns the object so its forward points back along the MainCamera-tagged camera's view
 * and its up matches the camera's.
 */
using UnityEngine;

[System.Serializable]
public class LookAtCamera : MonoBehaviour {

public GameObject mCamera;

public void  Awake (){

	mCamera = GameObject.FindWithTag("MainCamera");

}

public void  Update (){

    transform.LookAt(transform.position + mCamera.transform.rotation * Vector3.back, mCamera.transform.rotation * Vector3.up);
    
}
}
