using UnityEngine;

/*
PlayerMainLogic - the player's turret between shots
*/

[System.Serializable]
public class PlayerMainLogic : MonoBehaviour
{
    public bool camAtBarrel = true;
    public bool canFire = true;

    // the shot's in-camera graphics
    public ProjectileFollower projectileGrid;
    public GUITexture cameraSmudge;

    // put the shot's graphics away
    public void  ResetInCameraGfx () {
        if (projectileGrid) projectileGrid.enabled = false;
        if (cameraSmudge) cameraSmudge.enabled = false;
    }

    // ready for the next shot
    public void  SetShite () {
        canFire = true;
    }
}
