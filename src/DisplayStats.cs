/*
 * Declares two serializable MonoBehaviour components, DisplayLastStats and DisplayPlayerStats,
 * each with an empty Main method.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable()]
public class DisplayLastStats : MonoBehaviour
{

	public DisplayLastStats() {
	}		

	public void Main()
	{
	}
}

[Serializable()]
public class DisplayPlayerStats : MonoBehaviour
{

	public DisplayPlayerStats() {
	}		

	public void Main()
	{
	}
}
