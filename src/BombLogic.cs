using UnityEngine;

/// <summary>
/// Spawned by Bombardier on every client, so each machine runs its own collision and damage for its
/// own copy of the bomb.
/// </summary>
[System.Serializable]
public class BombLogic : MonoBehaviour
{
	//__________drag in a prefab with a particle emitter attached
	public Transform explosionBombPrefab;
	
	public BomberLogic bomberBrain= null;
	
	private float explosionRadius = 120.0f;
	private float explosionDamage = 60.0f;
	private string hitTag;
	
	private Collider hit;
    private float hitPoints;
    private UnityScript.Lang.Array bombNames = new UnityScript.Lang.Array( "bomb" , "bomb" );
	
	
	public  BombLogic () {}
	
	
	public void  OnCollisionEnter ( UnityEngine.Collision collision ) {
         
        //hmmm  yay!  Instantiate a prefab explosion at loc of col
        if (explosionBombPrefab)
        {
	        ContactPoint contact ;
	        Vector3 point ;
	
	        //hmmm  get our contact point, could be multiple points?
	        contact = collision.contacts[ 0 ];
	        point = contact.point;
	        
	        // boom - instantiate out prefabu!  (close to surface and not in ground)
	        Object.Instantiate( explosionBombPrefab , new Vector3( point.x , point.y + 2 , point.z ) , Quaternion.identity );
	        
	        // if multiplayer bomber mission are a thing?
	        if (bomberBrain)
	        {
	          	// what's in our radius?
	            Collider[] hitColliders  = Physics.OverlapSphere( point , explosionRadius );
		 		
		 		// Difficulty 1 to 4 maps to 30, 40, 50 and 60 damage; any other value falls back
		 		// to 40.
		 		int diffic = Game.inst.pprefsGameDifficulty;
				if ( diffic == 1 ) explosionDamage = 30.0f;
				else if ( diffic == 2 ) explosionDamage = 40.0f;
				else if ( diffic == 3 ) explosionDamage = 50.0f;
				else if ( diffic == 4 ) explosionDamage = 60.0f;
				else explosionDamage = 40.0f;
				
	            for ( int i = 0 ; i < hitColliders.Length ; ++i )
	            {
	            	hitTag = hitColliders[i].transform.tag;
	                // Only these three tags take damage, and every other collider in the sphere is
	                // skipped.
	                if ( hitTag == "Player" || hitTag == "CPU" || hitTag == "Me" )
	                {
	                    Vector3 closestPoint = hitColliders[ i ].ClosestPointOnBounds(point);
	
	                    float distance = Vector3.Distance( closestPoint , point );
	
	                    // Damage falls off linearly with the distance to the nearest bounds point.
	                    // At 60 damage, a target 30 units away in a 120 radius takes (1 - 0.25) *
	                    // 60 = 45.
	                    hitPoints = 1.0f - Mathf.Clamp01( distance / explosionRadius );
	
	                    hitPoints *= explosionDamage;
	                	hitPoints = Mathf.Round( hitPoints );
	                	
	                	// "Player" and "Me" both use PlayerDamageControl and are flagged as a
	                	// direct hit; CPU targets are not.
	                	if ( hitTag == "Player" || hitTag == "Me" )
	                    {
	                        PlayerDamageControl armourer = hitColliders[i].transform.gameObject.GetComponent<PlayerDamageControl>();
	                        
	                        if ( armourer ) armourer.ApplyingDamage( Mathf.RoundToInt( hitPoints ) , bombNames , true );
	                    }
	                    else if ( hitTag == "CPU" )
	                    {
	                        CPUDamageControl armourerCPU = hitColliders[i].transform.gameObject.GetComponent<CPUDamageControl>();
	                        
	                        if ( armourerCPU ) armourerCPU.ApplyingDamage( Mathf.RoundToInt( hitPoints ) , bombNames ,false);
	                    }
	        		}
	        	}
	        }
	     }
	         
         
        // destroy the flare!
        Object.Destroy( gameObject );
    }
    
    /// <summary>
    /// Called one second after Main through Invoke, so the bomb has no sphere collider, and cannot
    /// hit anything, until that delay passes.
    /// </summary>
    public void  AttachCollider () {
	/*
	 *  function AttachCollider( )
	 *
	 *  This fellah attaches a sphere collider
	 *
	 */
	 
		// attach the collider
		gameObject.AddComponent<SphereCollider>();
		
		// play the sounds for this
		if (audio && Game.inst.pbsCanSFX)
			audio.Play();
		
	}
	
	
	// Use this for initialization
	public void  Main () {
	// give the prefab a second to render in and get after gameobject collider
	Invoke("AttachCollider",1 );
	
}
}
