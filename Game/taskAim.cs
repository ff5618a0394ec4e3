/*
 * Makes the transform in trans shuttle back and forth diagonally after StartAnim. Update
 * translates it by (x, y) at 10 per second and reverses both signs each time it has moved 5 units
 * from the last turn point.
 */
using UnityEngine;

public class taskAim : MonoBehaviour {
	
	public Transform trans ;
	private Vector3 startPos;
	public bool IsBegin;
	float x=1f;
	float y=1f;
	
	// Use this for initialization
	void Start () {
		IsBegin = false;
		startPos = new Vector3(0f,0f,159f);
	}
	
	public void StartAnim()
	{
		Debug.Log ("Begin @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		IsBegin = true;
		startPos = trans.position;
	}
	
	public void StopAnim()
	{
		IsBegin = false;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(IsBegin)
		{
			trans.Translate(new Vector3(x,y,0f) * Time.deltaTime * 10.0f);
			if(Vector3.Distance(startPos, trans.position) >= 5f)
			{
				x = -x;
				y = -y;
				startPos = trans.position;
			}
		}
	}
}
