/*
 * Wraps one radio button that has an icon. It hooks the button's handler and data, hides the icon
 * while disabling the button, tints the icon, and loads a skill icon by id. Loading the icon also
 * shows it and re-enables the button.
 */
using UnityEngine;

public class ZhuanShuItem : MonoBehaviour {

    public SimpleSprite sprite;
    public UIRadioBtn button;
    bool IsRender = false;
    void Update()
    {
    }
   public void SetSpriteRender(bool b)
    {

       // Hiding and disabling go together: passing b as true hides the sprite and turns the
       // control off.
       sprite.Hide(b);
        button.controlIsEnabled = !b;
    }

    public void RemoveButtonData(EZValueChangedDelegate del, object data)
    {
        button.SetValueChangedDelegate(del);
        button.Data = data;
    }

    public void SetButtonValue(bool Value)
    {
        if (Value==false)
        {
            sprite.Color = Color.grey*Color.gray;
        }
        else
        {
            sprite.Color = new Color(154, 154, 154, 1);
        }
    }
    public void SetButtonTrue()
    {
        button.Value = true;
    }

    public void SetButtonData(EZValueChangedDelegate del, object data)
    {
        button.SetValueChangedDelegate(del);
        button.Data = data;
    }

    /// <summary>
    /// The skillId is appended to a fixed icon folder, so only icons stored in that folder can be
    /// loaded.
    /// </summary>
    public void SetSpriteTexture (int skillId)
    {
		Texture  tex= (Texture2D)Resources.Load("_View_JiNeng/_JiNeng_icon/_Warior/"+skillId);

            sprite.Hide(false);
            button.controlIsEnabled =true;
            sprite.renderer.material.mainTexture  = tex;
        
    }
}
