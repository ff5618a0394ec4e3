using UnityEngine;

/**
 * 不可控按钮 脚本
 * **/
public class createItem : MonoBehaviour {

	// Use this for initialization
	public SpriteText _tName;
	public SpriteText _tInfo;
	/// <summary>
	/// Clears both labels at start so that no text from the prefab shows before data is assigned.
	/// </summary>
	void Start ()
	{
	    _tName.Text  = string.Empty;
        _tInfo.Text  = string.Empty;
		return ;
	}
}
