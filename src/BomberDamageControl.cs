using UnityEngine;

/*
BomberDamageControl
*/

[System.Serializable]
public class BomberDamageControl : MonoBehaviour
{
    public Transform explosion ;
    public BomberLogic brains= null;

    // ruh roh - bomb range and damage points of an explosion
    private float explosionRadius = 120.0f;
    private float explosionDamage = 100.0f;
    private string hitTag;
   
    private Collider hit;
    private float hitPoints;
    private PlayerDamageControl enemyArmourer;
    private CPUDamageControl enemyArmourerCPU;
    
    private UnityScript.Lang.Array myNames = new UnityScript.Lang.Array( "","" );


    public  BomberDamageControl () {}
    

    // In this case our bomber is now the master copy of the armour script...
    // we need to start hooking this up properly!
    public void  Start () {
      // Set in Start, so damage dealt before Start reports empty names.
      myNames[0] = "shockwave"; myNames[1] = "shockwave";
	}



    // when anyone shoots you this function is current in play at the time of damage infliction
    public void  ApplyingDamage ( int d , UnityScript.Lang.Array shooterNames , bool directHit ) {

        // The damage amount and shooter names are ignored, so any hit destroys the bomber.
        if(networkView) networkView.RPC("ApplyDamage", RPCMode.All);
    }

    public void  ApplyingDamageDumb ( int d , UnityScript.Lang.Array shooterNames ) {

        // whoever shot us will update the damage to the other players...
        if(networkView) networkView.RPC("ApplyDamage", RPCMode.All);
    }

    // udate the server with this hit
    [RPC] public void  ApplyDamage () {
    
        //create message for server
        if(networkView.isMine)
        {
        	
        // Only the owning peer broadcasts the explosion and destroys the bomber, so the bomber
        // explodes only once across all peers.
        if(networkView) networkView.RPC("CreateExplosion", RPCMode.All , transform.position , transform.rotation);
        
        //the bomber must now die - planenewmission comes from it's control, 1 = quick mission, 2 = set liming
        if (brains)
        brains.DestroyThisBomberNow();
        
        }
    }


    /// <summary>
    /// Runs on every peer. When the smoke-and-fire setting is off, the explosion does not spawn, but
    /// the damage is still dealt.
    /// </summary>
    [RPC] public void  CreateExplosion ( Vector3 pos , Quaternion rot ) {
        
        if ( explosion  )
        {
            // Instantiate the explosion where the rocket is with the random rotation.
            if (Game.inst.pbsSmokeAndFire) Object.Instantiate( explosion , pos , rot );

            // are we hitting spckly things
            Collider[] hitColliders  = Physics.OverlapSphere( pos , explosionRadius );

            float distance ;
            Vector3 closestPoint ;

            //alter this...not sure...
            
            int diffic = Game.inst.pprefsGameDifficulty;
			// Difficulty 1 to 4 maps to 40, 60, 80 and 100, and any other value falls back to 60.
			if ( diffic == 1 ) explosionDamage = 40.0f;
			else if ( diffic == 2 ) explosionDamage = 60.0f;
			else if ( diffic == 3 ) explosionDamage = 80.0f;
			else if ( diffic == 4 ) explosionDamage = 100.0f;
			else explosionDamage = 60.0f;
			
            for ( int i = 0 ; i < hitColliders.Length ; ++i )
            {
            	hitTag = hitColliders[i].transform.tag;
            	
                if ( hitTag == "Player" || hitTag == "CPU" || hitTag == "Me")
                {
                    closestPoint = hitColliders[ i ].ClosestPointOnBounds(pos);

                    distance = Vector3.Distance( closestPoint , pos );

                    // Linear falloff. At 100 damage, a target 60 units into the 120 radius takes
                    // (1 - 0.5) * 100 = 50.
                    hitPoints = 1.0f - Mathf.Clamp01( distance / explosionRadius );

                    hitPoints *= explosionDamage;
                	hitPoints = Mathf.Round( hitPoints );
                	
                	// player or the master AI armour script
                	if ( hitTag == "Player" || hitTag == "Me")
                    {
                        enemyArmourer = hitColliders[i].transform.gameObject.GetComponent<PlayerDamageControl>();

                        if ( enemyArmourer )  enemyArmourer.ApplyingDamageDumb( Mathf.RoundToInt( Mathf.Round( hitPoints ) ) ,  myNames );
                    }
                    else if ( hitTag == "CPU" )
                    {
                        enemyArmourerCPU = hitColliders[i].transform.gameObject.GetComponent<CPUDamageControl>();

                        if ( enemyArmourerCPU )  enemyArmourerCPU.ApplyingDamageDumb( Mathf.RoundToInt( Mathf.Round( hitPoints ) ) ,  myNames );
                    }
                }
            }
        }
    }
    
    // Use this for initialization
    public void  Main () {
    }
}
