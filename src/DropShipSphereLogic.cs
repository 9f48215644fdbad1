using UnityEngine;

// the dropship's energy sphere
[System.Serializable]
public class DropShipSphereLogic : MonoBehaviour
{
}
