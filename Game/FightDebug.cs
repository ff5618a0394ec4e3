using UnityEngine;

public class FightDebug : MonoBehaviour {

    /// <summary>
    /// Static, so every instance and every caller shares one value.
    /// </summary>
    public static  string FightDebugs;
	// Use this for initialization
	void Start () 
    {
    
    }
}
