using UnityEngine;

/// <summary>
/// Pulsing scale effect: each finished animation starts the next, so it loops until the object is
/// destroyed.
/// </summary>
public class SpriteEffect : MonoBehaviour {

    public SpriteText spriteText;
    private Vector3 baseScale;
    private bool returning;
	// Use this for initialization
	void Start () {
        baseScale = spriteText.transform.localScale;
        AnimateScale.Do(spriteText.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0.5f, 0.5f, 0.5f), EZAnimation.linear, 0.0f, 0.2f,
            null, CompleteEffect);
        
	}

    public void CompleteEffect(EZAnimation anim)
    {
        // Passes alternate: return to the base scale, then grow by +0.5 again, so the scale pulses.
        returning = !returning;
        if (returning)
            AnimateScale.Do(spriteText.gameObject, EZAnimation.ANIM_MODE.To, baseScale, EZAnimation.linear, 0.0f, 0.15f,
              null, CompleteEffect);
        else
            AnimateScale.Do(spriteText.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(0.5f, 0.5f, 0.5f), EZAnimation.linear, 0.0f, 0.2f,
              null, CompleteEffect);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
