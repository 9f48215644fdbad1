using UnityEngine;

/*
PlayerDamageControl - the turret's armour
*/

[System.Serializable]
public class PlayerDamageControl : MonoBehaviour
{
    public int armour = 100;

    // damage lowers the armour; at zero the turret is gone
    public void  ApplyingDamage ( int damage , UnityScript.Lang.Array shooterNames , bool directHit ) {
        armour -= damage;
        if ( armour <= 0 )
        {
            // Clamped so that overkill never leaves negative armour.
            armour = 0;
            Network.Destroy( gameObject );
        }
    }

    public void  ApplyingDamageDumb ( int damage , UnityScript.Lang.Array shooterNames ) {
        // The same damage, counted as not a direct hit.
        ApplyingDamage( damage , shooterNames , false );
    }
}
