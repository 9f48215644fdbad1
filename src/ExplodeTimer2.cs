using System;

/// <summary>
/// Boags of Holding C#
/// </summary>
[Serializable]
public class ExplodeTimer2 : UnityEngine.MonoBehaviour
{

    //Main loop
    public void Main()
    {
	}
}
