/*
 * Removes a bonus bunker over the network as soon as any damage reaches it, whatever the amount;
 * each damage entry point resets the icon first, then destroys the bunker.
 */
using UnityEngine;

/*
    bonus bunker logic
*/

[System.Serializable]
public class BonusBunkerLogic : MonoBehaviour
{
    public string bunkerType="NA";
    
    
	public  BonusBunkerLogic () {}


    public void  ApplyingDamage (int damage, UnityScript.Lang.Array kn, bool directHit ) {
        
        // bunker lost!
        ResetShite();
     	Network.Destroy( gameObject );
	}

    public void  ApplyingDamageDumb () {
        // bunker lost!
        ResetShite();
     	Network.Destroy( gameObject );
	}

    public void  OnNetworkInstantiate ( NetworkMessageInfo msg ) {
        	GetComponent<NetworkView>().enabled = true;
    }


    public void  BeenHit () {
        ApplyingDamageDumb();
    }
    
    //reset our dish/icon related to this bonus bunker
    public void  ResetShite ()
    {
        // Only a bunker typed "radar" clears the "bonus" icon; the default "NA" clears nothing.
        if ( bunkerType == "radar") Game.inst.ResetIcon("bonus");
    }

    public void  Main () {}
}
