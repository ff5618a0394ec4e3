/*
 * Shows an area's icon and description on a sprite. The SimpleSprite is fetched from the same
 * object in Start, so SetAreaSpriteText and SetSpriteTexture rely on Start having run.
 * SetAreaSpriteText resizes the sprite, loads an icon whose resource name is offset from the area
 * id, and then fills the description through SetAreaSpteInfo. SetSpriteTexture picks from a
 * separate texture set through a fixed id-to-resource switch.
 */
using UnityEngine;

public class DialogueSprite : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start from this object; it is null before then.
    /// </summary>
    private SimpleSprite sprite;

   

    public SpriteText _AreaText;

   
	void Start ()
    {
        sprite = GetComponent<SimpleSprite>();
    }
	
	
	void Update ()
    {
	
	}
	
	/// <summary>
	/// Ids 1 to 14 get a name plus a one-line description with a level range, and 15 gets only a
	/// name. Any other id leaves the text as it was.
	/// </summary>
	public void SetAreaSpteInfo (int AreaID)
     {
		switch (AreaID )
        {
         case 1:
			  this._AreaText.Text ="[#9a5624]北方之海\n北方的海边,英雄的诞生地,人才济济的地方.0-10级区域."; 
                    break; 
            case 2:
			  this._AreaText.Text ="[#9a5624]徐林之洲\n徐家茂密的森林,猛兽出入,英雄们在此大展拳脚.11-20级区域."; 
                    break;
            case 3:
			  this._AreaText.Text ="[#9a5624]渤渤城\n魏国招贤纳士之城,拥有大批青年才俊.21-27级区域."; 
                break;
            case 4:
			     this._AreaText.Text ="[#9a5624]冰渔阳村\n魏国,战时上刀枪,闲时忙捕鱼.天然的练兵场.28-36级区域."; 
                    break;
            case 5:
			    this._AreaText.Text ="[#9a5624]雁门塔\n魏国经济发展的核心城市,也是兵家必争之地.37-40级区域."; 
                    break;
            case 6:
			  this._AreaText.Text ="[#9a5624]金沙洛阳\n魏国最大的政治中心,驻足全国最强大的英雄联盟.40级区域."; 
                    break;
            case 7:
			 this._AreaText.Text ="[#9a5624]小萌葭\n蜀国一险要关口,必须历尽险阻,才可成为蜀国战士!21-27级区域."; 
                    break;
            case 8:
			this._AreaText.Text ="[#9a5624]云顶之南\n蜀国后方,蛮夷时常滋事,须有足够的实力才能驻足.28-36级区域."; 
                    break;
            case 9:
			  this._AreaText.Text ="[#9a5624]神剑阁\n蜀国历练英雄之阁,众多英雄齐聚于此,彰显卓越.37-40级区域."; 
                    break;
            case 10:
			this._AreaText.Text ="[#9a5624]天若水\n蜀国令人神往的仙境,这里隐居的高人可主宰半壁江山.40级区域."; 
                    break;
            case 11:
			this._AreaText.Text ="[#9a5624]寿之春峭壁\n吴国招贤入门的第一道难题,英雄在此摩拳擦掌.21-27级区域."; 
                    break;
            case 12:
			this._AreaText.Text ="[#9a5624]柴桑高地\n吴国地势最为险峻的城池,易守难攻,天赐壁垒.28-36级区域."; 
                    break;
            case 13:
			this._AreaText.Text ="[#9a5624]南海城\n吴国气候宜人的海滨城池,远离战乱,但防设相当之高.37-40级区域."; 
                    break;
            case 14: 
			this._AreaText.Text ="[#9a5624]建安谷底\n吴国中心城池,拥有众多举世闻名的英雄,共同开拓河山!40级区域."; 
                    break;
             case 15 : 
				   this._AreaText.Text ="[#9a5624]红岩赤壁"; break; 
        }
	 }

   public void SetAreaSpriteText( int type  )
     {
        // Fixes the sprite at 64 by 64 before the icon is swapped in.
        this.sprite.Setup(64, 64, Vector2.zero, new Vector2(64, 64));

        // The resource name is 38 plus the area id, so area 3 loads icon 41. A missing resource
        // leaves mainTexture null.
        sprite.renderer.material.mainTexture = Resources.Load("_View_ShiJieDiTu/icon/" + (38 + type)) as Texture2D;

        this.SetAreaSpteInfo(type);

     }
     
     public void SetSpriteTexture(int type)
     {

        Texture2D newTexture = null;

        // Only types 1 to 7 have textures, and each maps to a fixed resource number that does not
        // follow the type order.
        switch (type)
        {
            case 1://北方之海
                newTexture = Resources.Load("_View_JianZhuShengJi/68") as Texture2D;
                break;
            case 2://徐林之洲
                newTexture = Resources.Load("_View_JianZhuShengJi/64") as Texture2D;
                break;
            case 3://渤渤城
                newTexture = Resources.Load("_View_JianZhuShengJi/69") as Texture2D;
                break;
            case 4://冰渔阳村
                newTexture = Resources.Load("_View_JianZhuShengJi/67") as Texture2D;
                break;
            case 5://雁门塔
                newTexture = Resources.Load("_View_JianZhuShengJi/66") as Texture2D;
                break;
            case 6://金沙洛阳
                newTexture = Resources.Load("_View_JianZhuShengJi/65") as Texture2D;
                break;
            case 7://小萌葭
                newTexture = Resources.Load("_View_JianZhuShengJi/70") as Texture2D;
                break;
        }

        // Any other type, or a resource that fails to load, turns the renderer off instead of
        // setting a texture.
        if (newTexture != null)
        {
            this.sprite.renderer.material.mainTexture = newTexture;
        }
        else
        {
            this.sprite.renderer.enabled = false;
        }


     }
}
