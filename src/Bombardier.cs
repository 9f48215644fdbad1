using UnityEngine;
using System.Collections;

/*************  drop a bomb ! ******************/

[System.Serializable]
public class Bombardier : MonoBehaviour
{
	//_______drag our bomb in
	public Rigidbody bomb ;      
	public BomberLogic bomberBrain= null;
	
	
	public  Bombardier () {	
		}


	/// <summary>
	/// Sent to every peer with RPCMode.All, so each machine spawns its own local bomb after the
	/// same delay.
	/// </summary>
	public void  BombsAway ( float delay ) {
        // who knew I could do this?
        networkView.RPC( "DropDaBomb", RPCMode.All, delay );
		}
		
		
		

    // drop one bumb in client space!  this function is ran on each client...  so each machine has bombs
    [RPC] public IEnumerator DropDaBomb ( float delay ) {
        
        // countdown to bumb dropping
        yield return new WaitForSeconds( delay );
        

        
        // clone family
        Rigidbody rigidB = (Rigidbody)Object.Instantiate( bomb , new Vector3( 
        						this.transform.position.x ,
        						this.transform.position.y ,
        						this.transform.position.z+ 5 ) , 
        																this.transform.rotation );
        
        // parent
        BombLogic brain = rigidB.gameObject.GetComponent<BombLogic>();
        
        // ground beleow us!
        brain.bomberBrain = this.bomberBrain;
        
        // oh yeah!
        yield return null;
		}
		
		
		
	// Use this for initialization
	public void  Main () { 	
	}
}
