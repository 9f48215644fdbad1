using UnityEngine;

/*
CPUDamageControl - a CPU turret's armour, by the player's rules
*/

[System.Serializable]
public class CPUDamageControl : PlayerDamageControl
{
}
