/*
 * Controls one row of a task list. SetButtonDelegate attaches the press callback and stores the
 * row's TaskState in the button's Data for that callback. SetSprite swaps the result and finish
 * textures, and the select background follows the isRender flag.
 */
using UnityEngine;

public class TaskMainItem :  MonoBehaviour
{	
	
	public SimpleSprite _Result_Sprite = null; 			/** 结果图片 */
	public SimpleSprite _Finish_Sprite = null; 			/** 完成图片 */	
	Texture2D _Result_Sprite2D 		= null;				/** 结果2D*/
	Texture2D _Finish_Sprite2D 		= null;				/** 完成2D */
	public SimpleSprite _Select_Sprite	= null; 		/** 选择底图 */
	public UIListButton _listButton;					/**  按钮 */
	[HideInInspector]	public	bool  isRender = false;	/** 是否绘制 */	
	public SpriteText 	spriteText;						/** 字段绘制 */
	
	public void SetButtonDelegate( EZValueChangedDelegate del, TaskState taskState )
	{
		_listButton.SetValueChangedDelegate( del );
		
		_listButton.Data = taskState;
	}
	
	public void SetSpriteText( string text )
	{
		spriteText.Text = text;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame the isRender flag is copied to the select sprite's active state, toggling the
		// object only when they differ, so SetSelectSpriteRender takes effect on the next Update.
		if ( !isRender )
		{
			if ( _Select_Sprite.gameObject.active )
			{
				_Select_Sprite.gameObject.active = false ;
			}
		}
		else
		{
			if ( !_Select_Sprite.gameObject.active )
			{
				_Select_Sprite.gameObject.active = true ;
			}
		}
	}
	
	/**
	 * 设置图片纹理
	 * */
	public void  SetSprite( bool bIs )
	{
		// Each value of the flag loads a fixed pair of textures from Resources; a failed load
		// yields null through the as cast.
		if ( bIs )
		{
			_Result_Sprite.renderer.material.mainTexture =  Resources.Load( "_View_RenWu/09" )as Texture2D;
			_Finish_Sprite.renderer.material.mainTexture =  Resources.Load( "_View_RenWu/10" )as Texture2D;
		}
		else
		{
			_Result_Sprite.renderer.material.mainTexture =  Resources.Load( "_View_RenWu/08" )as Texture2D;
			_Finish_Sprite.renderer.material.mainTexture =  Resources.Load( "_View_RenWu/11" )as Texture2D;
		}
	}
	
	
	/**
	 * 背景底图 
	 * */
	public void  SetSelectSpriteRender( bool  bIs )
	{	
		isRender		= bIs;
	}
	
}
