/*
 * Start hooks the button so that each change of its value writes a debug log line.
 */
using UnityEngine;

public class testUibT : MonoBehaviour {
    public UIButton _btn;
	// Use this for initialization
	void Start () {
        _btn.SetValueChangedDelegate(UpdateBtn);
	}
    void UpdateBtn(IUIObject obj)
    {
        Debug.Log("aaaaaaaaaaaaaaaaa");
    }
}
