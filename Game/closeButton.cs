/*
 * Keeps the assigned button inactive at start, on enable and on disable whenever isClose is set,
 * and leaves it alone otherwise.
 */
using UnityEngine;

public class closeButton : MonoBehaviour {
	public UIButton button;

	public bool isClose;
	// Use this for initialization
	void Start () {
		if(isClose)
		{
			button.gameObject.active=false;
		}
	}

	void OnEnable()   
	{
		if(isClose)
		{
			button.gameObject.active=false;
		}
	}

	void OnDisable()
	{
		if(isClose)
		{
			button.gameObject.active=false;
		}
	}
}
