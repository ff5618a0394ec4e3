using UnityEngine;

/// <summary>
/// Turns its object off in Start, so it is hidden once it first runs.
/// </summary>
public class ItemDisable : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        this.gameObject.active = false;
	}
	
	
}
