using UnityEngine;

public class ScreenSave : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Each press of E writes Screenshot.png and replaces the previous capture.
        if (Input.GetKeyDown(KeyCode.E))
        {
            Application.CaptureScreenshot("Screenshot.png");
        }
    }
}
