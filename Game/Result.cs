/*
 * Shows a floating result label. Awake caches the SpriteText, and createSprite sets its text and
 * colour and starts a position animation and a scale animation. When the scale animation finishes,
 * the object destroys itself.
 */
using UnityEngine;

public class Result : MonoBehaviour
{
	[HideInInspector]
	public SpriteText resultText = null;
	
	// Use this for initialization
	void Awake()
	{
		// Set as soon as the copy is made: createSprite is called right after Instantiate.
		resultText = gameObject.GetComponent<SpriteText>();
	}
	
	public void createSprite(string hurts, Color _material_color)
	{
		resultText.renderer.material.color = _material_color;
		resultText.Text = hurts;
		Debug.Log ("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%% resultText.transform.position: "+resultText.transform.position);
		// By mode moves relative to the current position, so passing the position itself doubles
		// it; for example, (1,2,0) ends near (2,4,0) after one second.
		AnimatePosition.Do(resultText.gameObject, EZAnimation.ANIM_MODE.By, resultText.transform.position, 
		                   EZAnimation.elasticOut, 1, 
		                   0.001f, null, null);

		// Scale grows by 2 on each axis, so a scale of 1 ends at 3. This is the only animation
		// here with an end callback, so it decides when the label is destroyed.
		AnimateScale.Do (resultText.gameObject, EZAnimation.ANIM_MODE.By, new Vector3(2f, 2f, 2f), 
		                 EZAnimation.elasticOut, 1, 
		                 0.001f, null, CDelegate);
	}
	
	private void CDelegate(EZAnimation anim)
	{
		DestroyResult ();
	}
	
	private void DestroyResult()
	{
		Destroy (gameObject);
	}
}
