using UnityEngine;
using System.Collections;

/*
BomberLogic
*/

[System.Serializable]
public class BomberLogic : MonoBehaviour
{
    public BomberCommandLogic bomberCommand = null;
    public Bombardier bombardier = null;
    public Transform bombDoors;
    public Transform bomberBody;


    public Transform dropPoint ;
    public float growDelay = 1.0f;
    public float shrinkDelay = 1.0f;
    public float fadeSpeed = 0.1f;
    public float localObjScale = 0.003f;
    public float openSpeed = 0.1f;
    public float bombDropDelay = 1.0f;
    public bool bombDropped = false;


    public  BomberLogic () {}
    

    
    // Use this for initialization
    public IEnumerator Start ()
    {
    	// get components
		bomberCommand = FindObjectOfType(typeof(BomberCommandLogic)) as BomberCommandLogic;
    
    	//sometimes we visit early and then the others come over a bit after.. the random generator eliminates the early visitor.
    	bombDropDelay = Random.Range( 0f , bombDropDelay );

        // play sfx
        if (audio && Game.inst.pbsCanSFX)
        
        	audio.Play();

    	// run the scalie logic
        yield return new WaitForSeconds( growDelay );
        StartCoroutine( Grow(  ) );
        }



    // justl ike a hipo
    public IEnumerator Grow () {

        // till it's big enough - keep on growing
        while ( bomberBody.localScale.x < localObjScale )
        {
            Vector3 scale = bomberBody.localScale;
            scale.x = scale.x + fadeSpeed * Time.deltaTime;
            scale.y = scale.y + fadeSpeed * Time.deltaTime;
            scale.z = scale.z + fadeSpeed * Time.deltaTime;
            bomberBody.localScale = scale;
            yield return null;
        }
        // comance

        StartCoroutine( BombTheStuffingOutOfThem( ) );
        // Shrink starts at the same time as the bombing loop, but it only shrinks once bombDropped
        // has been set.
        StartCoroutine( Shrink() );
   }

    // okay now we've finished growing the bomber for teh players to see, let's bomb the bugers!
    public IEnumerator BombTheStuffingOutOfThem () {
        RaycastHit hit ;

        while ( !bombDropped )
        {
            if(Physics.Raycast(dropPoint.position, dropPoint.TransformDirection(Vector3.down),out hit,200 ))
            {
                // A bomb drops only over a hit whose tag does not contain "terrain", within 200
                // units below the drop point.
                if (hit.transform.tag.IndexOf("terrain") == -1)
                {
 
                        // small pause for drop point
                        // wiat till it's on us 
                        bombDropDelay = Random.Range( 1 , 5 );
						                        
                        OpenBombBayDoors( );
                        bombardier.BombsAway( bombDropDelay );
                        bombDropped = true;
                }
            }
        yield return null;
        }
    }

    // open the door in the middle of the aircraft
    public void  OpenBombBayDoors () {
        bombDoors.animation.Play();
	}
    
    // bombing is completed and now we trail off in the distance by shrinking(damned hippos)
    public IEnumerator Shrink () {
        yield return new WaitForSeconds( shrinkDelay );
        while ( !bombDropped ) yield return null;

        // whilst it's alive...
        while ( bombDropped )
        {
            Vector3 scale = bomberBody.localScale;
            scale.x = scale.x - fadeSpeed * Time.deltaTime;
            scale.y = scale.y - fadeSpeed * Time.deltaTime;
            scale.z = scale.z - fadeSpeed * Time.deltaTime;
            bomberBody.localScale = scale;

            // when it reaches infinitesimally small size...destroy it
            if ( bomberBody.localScale.x <= 0.0001f ) DestroyThisBomberNow();

            yield return new WaitForSeconds( 0.1f );
         }
	}

    // tell our 
    public void  DestroyThisBomberNow () {

		// reset radar
        if (bomberCommand) bomberCommand.PlanNewBomberMission( 2 );
        
        Game.inst.ResetIcon("bomber");

        // die
        Network.Destroy( gameObject );
	}


	public void  Main () {}
}
