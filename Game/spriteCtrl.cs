/*
 * Plays a one-shot pop effect on a SimpleSprite. Start halves its scale and alpha. Update grows
 * both until the sprite's x scale passes 1, waits half a second, swaps the texture to t2, then
 * fades the sprite while it keeps growing, and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class spriteCtrl : MonoBehaviour {

	public Texture2D	t2;
	
	SimpleSprite sprite;
	private Vector3 localScale=Vector3.zero;
	private Color color = new Color(0,0,0,0);
	private float colorA_Value=0;
	private bool ForS=false;
	private bool isFirst=false;
	// Use this for initialization
	void Start () {
		sprite = gameObject.transform.GetComponent<SimpleSprite>();
		isFirst=true;
		localScale=sprite.transform.localScale;
		sprite.transform.localScale *=0.5f;
		color = sprite.renderer.material.color;
		colorA_Value=color.a*0.5f;
		sprite.renderer.material.color = new Color(color.r, color.g, color.b, colorA_Value);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(sprite == null){
			return;
		}
		// ForS latches after the growth phase, so fading never goes back to growth.
		if(colorA_Value < 1  && !ForS ){
			colorA_Value += Time.deltaTime*0.8f;
			sprite.transform.localScale += localScale * Time.deltaTime *0.8f;
			Debug.Log("++++++++scale : "+sprite.transform.localScale);
		}else if(colorA_Value <=(color.a*0.4f)){
			Debug.Log("scale : "+sprite.transform.localScale);
			Destroy(gameObject);
			
		}else{
			ForS = true;
			if(!isFirst){
				colorA_Value -= Time.deltaTime*0.6f;
				sprite.transform.localScale += localScale * Time.deltaTime *0.3f;
			}
		}
		
		// The coroutine is started by name, so the string must match the method name.
		if(sprite.transform.localScale.x > 1 && isFirst){
			StartCoroutine("WaitAMinute");
		}
		
		sprite.renderer.material.color = new Color(color.r, color.g, color.b, colorA_Value);
	}
	
	IEnumerator WaitAMinute(){
		Debug.Log("@@@@@@@@@@@@@@");
		yield return new WaitForSeconds(0.5f);
		Debug.Log("###################");
		sprite.renderer.material.mainTexture = t2;
		isFirst = false;
	}
}
