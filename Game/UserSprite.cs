/*
 * Exposes a SpriteAnimation reference and an int equipment level that starts at 0.
 */
using UnityEngine;
using EasyMotion2D;

public class UserSprite : MonoBehaviour {

    public SpriteAnimation _SpriteAnimation;
    public int currentEqLvel = 0;
	// Use this for initialization
	void Start () 
    {
	
	}

}
