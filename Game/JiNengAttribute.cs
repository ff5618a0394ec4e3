/*
 * Shows or hides a skill's icon, its two optional backgrounds and its name, depending on a skill
 * id.
 */
using UnityEngine;
using EasyMotion2D;

public partial class JiNengAttribute : MonoBehaviour
{
    public UIPanelManager _EffectMgr;

    public UIPanel _EffectPanel;
    public SpriteAnimation _SpriteAnimation;
    public SpriteText SkillName;

    public SimpleSprite _ImageSprite;
    public SimpleSprite _Image_Bg;
    public SimpleSprite _Image_Level_Bg;


    public UIListItem _JiNengListItem;

    /// <summary>
    /// Id -1 hides the icon and any backgrounds that are not null, and clears the name. Any other
    /// id shows them and loads the icon named by id divided by 100, so 12345 gives 123. The name is
    /// not set on that path.
    /// </summary>
    public void UpdateSkllImage( int id )
    {
        if ( id == -1 )
        {
            this._ImageSprite.Hide(true);

            if ( this._Image_Bg != null )
                this._Image_Bg.Hide(true);
            if ( this._Image_Level_Bg != null )
                this._Image_Level_Bg.Hide(true);
            
            this.SkillName.Text = string.Empty;

        }
        else
        {
            this._ImageSprite.Hide(false);

            if ( this._Image_Bg != null )
                this._Image_Bg.Hide(false);
            if ( this._Image_Level_Bg != null )
                this._Image_Level_Bg.Hide(false);
            
             
            Texture2D newTexture = Resources.Load("_View_JiNeng/_JiNeng_icon/_Warior/" +  (id / 100)) as Texture2D;

            this._ImageSprite.renderer.material.mainTexture = newTexture;
        }
    }
}
