/*
 * Drives one list row. It shows a name and a number with a colour prefix, swaps between two
 * textures for the background and the result sprite, and hides or shows the background. Setters
 * store the flags and strings, and OnEnable reapplies the stored flags so that re-enabling
 * restores the last state.
 */
using UnityEngine;

public class chengjiuItem : MonoBehaviour 
{
	public SimpleSprite _BgSprite;
	public SpriteText _Name;
	public SpriteText _Num;
	public SimpleSprite _Result;
	public UIListItem _itemButton;
	private bool bgIsRender;
	private bool resultIsRender;
	private string Name;
	private string Num;

	public void setIemDelegate(EZValueChangedDelegate del,object data)
	{
		// Data is set on the button before del is registered, which pairs each row with its own
		// value.
		_itemButton.Data=data;
		_itemButton.SetValueChangedDelegate(del);
	}

	public void SetSpriteBg(bool IsNormal)
	{
		if(IsNormal)
		{
			_BgSprite.SetTexture(Resources.Load("_View_ChengJiu/5") as Texture2D);
		}else
		{
			_BgSprite.SetTexture(Resources.Load("_View_ChengJiu/6") as Texture2D);
		}
	}

	public void setFrnName(string str)
	{
		// Only stores the name; nothing shows until SetNameColor prefixes it with a colour string.
		Name=str;
	}
	public void SetNameColor(string _color)
	{
		_Name.Text=_color+Name;
	}
	public void SetFrnNumColor(string _color)
	{
		_Num.Text=_color+Num;
	}
	public void setFrnNum(string str)
	{
		Num=str;
		_Num.Text=str;
	}
	public void setFrnResult(bool isRender)
	{
		resultIsRender=isRender;
		if(resultIsRender)
		{
			_Result.renderer.material.mainTexture=Resources.Load("_View_ChengJiu/09") as Texture2D;
		}else
		{
			_Result.renderer.material.mainTexture=Resources.Load("_View_ChengJiu/08") as Texture2D;
		}
	}
	public void setFrnBgSprite(bool isRender)
	{
		bgIsRender=isRender;
		_BgSprite.renderer.enabled=bgIsRender;
	}
	public void OnEnable()
	{
		// bgIsRender starts false, so a row whose background was never set stays hidden here.
		_BgSprite.renderer.enabled=bgIsRender;
		if(resultIsRender)
		{
			_Result.renderer.material.mainTexture=Resources.Load("_View_ChengJiu/09") as Texture2D;
		}else
		{
			_Result.renderer.material.mainTexture=Resources.Load("_View_ChengJiu/08") as Texture2D;
		}
	}
}
