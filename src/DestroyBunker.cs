using UnityEngine;

/*
DestroyBunker
*/

[System.Serializable]
public class DestroyBunker : MonoBehaviour
{
	// Create a public reference to the building this attaches to.
    public BonusBunkerLogic brain;
    
    // whad about dat C# then?
    public  DestroyBunker () {}
    

    // bullets hit this guy and it checks the logic again to see if the building dies, or just takes damage
    public void  ApplyingDamage ( int damage , UnityScript.Lang.Array kn , bool directHit ){
        // With no brain assigned, hits are ignored.
        if ( brain )

            brain.BeenHit();
    }

	public void  Main () {}
}
