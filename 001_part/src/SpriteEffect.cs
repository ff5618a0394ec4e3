using UnityEngine;

/// <summary>
/// Pulsing scale effect: each finished animation starts the next, so it loops until the object is
/// destroyed.
/// </summary>
public class SpriteEffect : MonoBehaviour {

    public SpriteText spriteText;
	// Use this for initialization
	void Start () {
        AnimateScale.Do(spriteText.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0.5f, 0.5f, 0.5f), EZAnimation.linear, 0.0f, 0.2f,
            null, CompleteEffect);
        
	}

    public void CompleteEffect(EZAnimation anim)
    {
        // Each pass adds by mode By, so the scale keeps growing: +0.5 then +1.0 per pass, for
        // example 1 → 1.5 → 2.5 → 3.5.
        AnimateScale.Do(spriteText.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.linear, 0.0f, 0.15f,
          null, CompleteEffect);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
