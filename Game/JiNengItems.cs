/*
 * Manages a row of skill slots, each a radio button paired with an icon sprite at the same index.
 * Awake saves the first sprite's material color as the normal tint. SetSpriteActive loads an icon
 * with that tint, SetSpriteUnActive loads it darkened, and SetSpriteDisable hides the slot.
 * OnEnable deactivates any slot sprite whose material has no texture and activates the rest.
 */
using UnityEngine;

public class JiNengItems : MonoBehaviour
{
    public UIRadioBtn[] _btns;

    public SimpleSprite[] _sprites;

    private Color[] _colors;

    public Color _color;

    /// <summary>
    /// Needs at least one entry in _sprites, since it reads index 0.
    /// </summary>
    void Awake()
    {
        this._color = new Color( _sprites[0].renderer.material.color.r, 
                                _sprites[0].renderer.material.color.g, 
                                  _sprites[0].renderer.material.color.b,
                                  _sprites[0].renderer.material.color.a);
    
    }

    void OnEnable()
    {

        for ( int i = 0; i < this._sprites.Length; i++ )
        {
            if ( this._sprites[i].renderer.material.mainTexture == null )
            {
                this._sprites[i].gameObject.active = false;
            }
            else
            {
                this._sprites[i].gameObject.active = true;
            }
        }
    }



  


    // Update is called once per frame
    void Update()
    {

    }

    public void SetSpriteActive( int index, int jinengid)
    {
        if (jinengid == 40160101)
        {
            Debug.Log("SetSpriteActive  " + jinengid);
        }
        
        // The icon comes from jinengid divided by 100 with integer division; index must be valid
        // for _sprites.
        Texture2D texture = Resources.Load("_View_JiNeng/_JiNeng_icon/_Warior/" + (jinengid / 100)) as Texture2D;

        // Restoring the saved tint undoes any darkening left by SetSpriteUnActive.
        this._sprites[index].renderer.material.color = this._color;


        this._sprites[index].renderer.material.mainTexture = texture;
    }

    public void SetSpriteUnActive( int index ,int jinengid) 
    {
        if ( jinengid == 40160101 )
        {
            Debug.Log( "SetUnSpriteActive  " + jinengid );
        }



        Texture2D texture = Resources.Load("_View_JiNeng/_JiNeng_icon/_Warior/" +  ( jinengid / 100 )) as Texture2D;
        // Color.grey is 0.5 per channel with alpha 1, so the product is 0.25 for red, green and
        // blue with alpha 1, a darker tint over the same icon.
        this._sprites[index].renderer.material.color = Color.grey * Color.grey;


        this._sprites[index].renderer.material.mainTexture = texture;


    }

    /// <summary>
    /// 未开放
    /// </summary>
    /// <param name="index"></param>

    public void SetSpriteDisable(int index)
    {

        // index must be valid for both arrays; the clear color makes the button and icon fully
        // transparent as well as hidden.
        this._btns[index].Hide(true);
        this._btns[index].renderer.material.color = Color.clear;
        this._btns[index].controlIsEnabled = false;

        this._sprites[index].Hide(true);
        this._sprites[index].renderer.material.color = Color.clear;
    }

}
