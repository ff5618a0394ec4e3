using UnityEngine;

public class JianTou : MonoBehaviour {
	Transform trans;
	Vector3 startPos;
	float x=1;
	float y=1;
	// Use this for initialization
	void Start () {
		trans=transform;
		startPos=trans.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Translate works in the object's own space, moving 10 units per second on each axis. When
		// it reaches 5 units from the start position, the direction flips, so it bounces back and
		// forth.
		trans.Translate(new Vector3(x,y,0)*Time.deltaTime*10);
		if(Vector3.Distance(startPos,trans.position)>= 5){
			x=-x;
			y=-y;
		}
		
	}
}
