/*
 * Switches a button sprite between three texture sets by state and, for state 2, repeats an
 * animation call every second.
 */
using UnityEngine;

public class hsButton : MonoBehaviour
{
    public UIButton _button;
    public SimpleSprite _sprite;
	
    public void setSprite(int state,int index)
    {
        // Each case first cancels any running repeat, so at most one invokeAnim schedule exists,
        // and state 2 then restarts it at once. A state other than 1, 2 or 3 changes nothing and
        // leaves any repeat running.
        switch(state)
        {
            case 3:
                CancelInvoke("invokeAnim");
                _sprite.renderer.material.mainTexture = (Resources.Load("_View_HuoYue/m" + index) as Texture2D);
            break;
            case 1:
                CancelInvoke("invokeAnim");
                _sprite.renderer.material.mainTexture = (Resources.Load("_View_HuoYue/c" + index) as Texture2D);
            break;
            case 2:
                CancelInvoke("invokeAnim");
                InvokeRepeating("invokeAnim",0f,1f);
                _sprite.renderer.material.mainTexture = (Resources.Load("_View_HuoYue/a" + index) as Texture2D);
            break;
        }
    }
    /// <summary>
    /// Called by name through InvokeRepeating and CancelInvoke, so renaming it breaks those calls.
    /// </summary>
    public void invokeAnim()
    {
        GameTools.DoAnimation(_sprite.gameObject,1f,0.0f);
    }
}
