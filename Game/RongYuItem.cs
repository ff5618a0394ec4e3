using UnityEngine;

/// <summary>
/// Holds the radio buttons for a row; it has no behaviour of its own.
/// </summary>
public class RongYuItem : MonoBehaviour {

	// Use this for initialization
	public UIRadioBtn[] RadioButtons;
	void Start ()
	{
		return ;
	}
	 
    // Update is called once per frame
	void Update () {

	}
}
