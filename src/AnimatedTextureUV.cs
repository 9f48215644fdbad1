/*
 * Plays a sprite-sheet animation by moving and scaling the _MainTex UV window over a
 * uvAnimationTileX by uvAnimationTileY grid, either from the coroutine that Start launches or one
 * frame at a time through StepUV. ScrollUV scrolls the texture instead, and both loops end once
 * stopAnimation is set. With lookAtCamera on, Update turns the object to face cameraToLookAt about
 * its vertical axis only.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimatedTextureUV : MonoBehaviour {

    public bool stopAnimation  = false;
    public int uvAnimationTileX  = 4;
    public int uvAnimationTileY  = 4;
    public float framesPerSecond  = 10.0f;
    public float scrollSpeed  = 0.5f;
    public bool lookAtCamera  = false;
    public Camera cameraToLookAt;

    // Use this for initialization
    public void Start () {
	StartCoroutine(AnimateUV());
	if (!cameraToLookAt)
		cameraToLookAt = FindObjectOfType(typeof(Camera)) as Camera;
    }


	//Update is called once per frame
    public void Update () {
	if(lookAtCamera)
		LookAtCamera();
    }

    public IEnumerator  AnimateUV (){
        while(!stopAnimation){
            int index = (int)(Time.time * framesPerSecond);
            // With the default 4x4 grid there are 16 frames, so at 10 frames per second and
            // Time.time 2.35 the raw index 23 wraps to 7.
            index = index % (uvAnimationTileX * uvAnimationTileY);
    
            Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

            // Frame 7 in a 4-wide grid is column 3, row 1.
            int uIndex = index % uvAnimationTileX;
            int vIndex = index / uvAnimationTileX;
				
            // Rows count from the top of the texture, so row 1 with tile height 0.25 gives V = 1 -
            // 0.25 - 0.25 = 0.5.
            Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
				renderer.material.SetTextureOffset("_MainTex", offset);
			    renderer.material.SetTextureScale("_MainTex", size);

        yield return 0;
        }
		yield break;
    }

    /// <summary>
    /// Uses the same tile math as AnimateUV, but stepNum is not wrapped by the tile count here.
    /// </summary>
    public void  StepUV ( int stepNum  ){
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		int uIndex = stepNum % uvAnimationTileX;
		int vIndex = stepNum / uvAnimationTileX;
		
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			renderer.material.SetTextureOffset("_MainTex", offset);
		    renderer.material.SetTextureScale("_MainTex", size);

    }
    
    public IEnumerator  ScrollUV ( float dirX  ,   float dirY  ){
		while(!stopAnimation){
			float offsetx = Time.time * scrollSpeed * dirX;
			float offsety = Time.time * scrollSpeed * dirY;
			renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetx, offsety));
			yield return null;
		}
    }
    
    public void  LookAtCamera (){
    
		Vector3 dir = cameraToLookAt.transform.position - transform.position;
		// Keeping only the height difference makes the look target the camera's position at the
		// object's own height, so the object only yaws.
		dir.x = 0.0f; dir.z = 0.0f;
		transform.LookAt(cameraToLookAt.transform.position - dir);
		
    }
}
