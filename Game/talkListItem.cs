using UnityEngine;

/// <summary>
/// Chat row fields: a left label, a user name, the message text and a user button. Start and Update
/// are empty.
/// </summary>
public class talkListItem : MonoBehaviour
{
    public SpriteText _leftText;

    public SpriteText _userText;

    public SpriteText _messgaeText;

    public UIButton _userButton;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
