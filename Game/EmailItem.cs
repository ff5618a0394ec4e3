/*
 * Drives one row of a list: it sets the row's info and time text, stores an int on the row button
 * and hooks its change handler, and swaps textures to show read and selected state. The two state
 * flags are kept on the component so that OnEnable can apply the matching textures again each time
 * the row is enabled.
 */
using UnityEngine;

public class EmailItem : MonoBehaviour {
    public bool IsReadState = false;
    public bool IsSelectState = false;
    public SimpleSprite StateSprite;
    public UIListItem ItemButton;
    public SpriteText ItemTime;
    public SpriteText ItemInfo;
    public SimpleSprite _itemBg;
    public void SetItemInfo(string str)
    {
        ItemInfo.Text = str;
    }
    public void SetItemTime(string time)
    {
        ItemTime.Text = time;
    }

    /// <summary>
    /// The data is stored on the button before the handler is hooked, so the value is already in
    /// place when the handler reads it from the button.
    /// </summary>
    public void SetButtonDel(EZValueChangedDelegate del, int data)
    {
        ItemButton.Data = data;
        ItemButton.SetValueChangedDelegate(del);
    }
    /// <summary>
    /// The texture is loaded by resource path on every call, and the flag chooses between two fixed
    /// textures for StateSprite.
    /// </summary>
    public void SetSpriteState(bool isRead)
    {
        IsReadState = isRead;
        if (IsReadState)
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/27");
            StateSprite.renderer.material.mainTexture = tex;
        }
        else
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/26");
            StateSprite.renderer.material.mainTexture = tex;
        }
    }
    public void SetSelectSprite(bool IsSelect)
    {
        IsSelectState = IsSelect;
        if (IsSelect)
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/028");
            _itemBg.renderer.material.mainTexture = tex;
        }
        else
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/28");
            _itemBg.renderer.material.mainTexture = tex;
        }
    }

    /// <summary>
    /// Both textures are reloaded from the stored flags on each enable, using the same paths as
    /// SetSpriteState and SetSelectSprite.
    /// </summary>
    void OnEnable()
    {

        if (IsReadState)
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/27");
            StateSprite.renderer.material.mainTexture = tex;
        }
        else
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/26");
            StateSprite.renderer.material.mainTexture = tex;
        }
        if (IsSelectState)
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/028");
            _itemBg.renderer.material.mainTexture = tex;
        }
        else
        {
            Texture2D tex = (Texture2D)Resources.Load("_View_YouJIan/28");
            _itemBg.renderer.material.mainTexture = tex;
        }
    }
}
