using UnityEngine;
using System.Collections;

// logic for controlling the bomber (attached to main script)

/*

Bomber Command works thusly...


-sends out a bomber once in a while

*/


[System.Serializable]
public class BomberCommandLogic : MonoBehaviour
{
    public Transform bomber ;

    private bool bomberSentOnMission = false;
    private float bomberTimer;

    private bool runBomberTimer = false;
    private int totalBomberSorties ;

    public GameObject[] startPositions;
    
	
	public  BomberCommandLogic () {}
	
	
	/// <summary>
	/// Waypoints tagged "bomberWP" are collected once here, so any added later are never used.
	/// Between 1 and 5 sorties are allowed, because the upper bound of the int Random.Range is
	/// excluded.
	/// </summary>
	public void  Awake () {
        //glop up the targets
        startPositions = GameObject.FindGameObjectsWithTag( "bomberWP" );
        totalBomberSorties = Random.Range( 1 , 6 );
	}
	

    /// <summary>
    /// Each pass waits 50 s on difficulty 1 and 20 s otherwise, then plans a mission. The loop ends
    /// when the sortie count reaches zero.
    /// </summary>
    public IEnumerator Start () 
    {
    	while ( totalBomberSorties > 0 )
    	{
			float planTimer; if ( Game.inst.pprefsGameDifficulty == 1 ) planTimer = 50.0f; else planTimer = 20.0f; 
   	        bomberSentOnMission = false;
        	Game.inst.bomberLaunched = false;
			runBomberTimer = true;
			yield return new WaitForSeconds(planTimer);
            PlanNewBomberMission(1);
		}
	}

    

	/// <summary>
	/// Mode 1 waits 5 to 14 s and mode 2 waits 16 to 49 s. Any other mode keeps the current timer
	/// value.
	/// </summary>
	public void  PlanNewBomberMission ( int mode ) {
        bomberSentOnMission = false;

        //no mission for the first time around?
        if ( mode == 1 )
        bomberTimer = Random.Range( 5 , 15 );

        // mission scheduled for later?
        else if ( mode == 2 )
        bomberTimer = Random.Range( 16 , 50 );

        runBomberTimer = true;
        StartCoroutine( SendBomberCountDown( ) );
	}

    // function to countdown and begin bomber activity on the screen
    public IEnumerator SendBomberCountDown () {
         
     if ( totalBomberSorties > 0 )
        {
            // The countdown pauses while beginPlay is false, and it ends once the timer fires.
            while ( runBomberTimer && Game.inst.beginPlay )
            {
                bomberTimer -= Time.deltaTime;
               
     				if ( bomberTimer <= 0 )
                    {
                        if ( !bomberSentOnMission )
                        {
                            // drag in a spawner - spawn e-nyme bomber :)
                            bomberSentOnMission = true;
     
                       			// PickDirection throws if no "bomberWP" objects were found at
                       			// Awake.
                       			Transform startSpot = PickDirection();
                        		Transform newBomber = Network.Instantiate( bomber 
										,  startSpot.position , startSpot.rotation , 0  ) as Transform;
           						newBomber.name = "mrBomber";
                       
                        // only so many...
                        totalBomberSorties -= 1;
                        
                        // flag icon
                        Game.inst.SetIcon("bomber");

                        }
						// The timer is cleared even when a bomber was already sent, so one
						// countdown spawns at most one bomber.
						runBomberTimer = false;
						
                   }
                yield return null;
           }
        }
}

        // find out where to spawn bombers from
        public Transform PickDirection ()
        {
            return startPositions[  Random.Range( 0 , startPositions.Length ) ].transform;
        }
        
        // Use this for initialization
        public void  Main () {
        
	}
}
