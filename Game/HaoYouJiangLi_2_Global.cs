/*
 * Global state of entity 251 that handles two server messages. Message 162, forwarded by
 * HaoYouJiangLi_Global, is decoded into CMD_GR_SeeFdGift and shown as gift text the same way as in
 * HaoYouJiangLi_1_Global, but with a line break after the header. Message 163 carries the result
 * code of the add-friend request sent by HaoYouJiangLi_2 and picks the dialog to show.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class HaoYouJiangLi_2_Global : State<HaoYouJiangLi_2> {
	private static HaoYouJiangLi_2_Global mInstance;
	
	public HaoYouJiangLi_2_Global()
	{}
	
	public static HaoYouJiangLi_2_Global Instance()
	{
		if(mInstance == null)
		{
			mInstance = new HaoYouJiangLi_2_Global();
		}
		return mInstance;
	}
	
	//在状态“begin”中只被调用一次
	public override void Enter(HaoYouJiangLi_2 entityType)
	{
		base.Enter( entityType);
	}
	
	//每当此状态的角色更新调用一次
	public override void Execute(HaoYouJiangLi_2 entityType)
	{
		base.Execute( entityType);
	}
	
	//此状态被结束时调用一次
	public override void Exit(HaoYouJiangLi_2 entityType)
	{
		base.Exit( entityType);
	}
	public override bool OnMessage( HaoYouJiangLi_2 entityType, Telegram telegram )
	{
		if(telegram.Msg == 162 ){
			SystemPackage pak = (SystemPackage)telegram._BehaObj;
			byte[] buff = pak.dataObj;
			CMD_GR_SeeFdGift _seefg  = new CMD_GR_SeeFdGift();
			_seefg = (CMD_GR_SeeFdGift)GameTools.BytesToStruct( buff , typeof( CMD_GR_SeeFdGift ));	
			
			string _strInfo = "只能填写一名好友ID,奖励仅限领取一次." + '\n' + "礼包内容: " + '\n';
			if( _seefg.Silver != 0){
				_strInfo = _strInfo + "银币:" + _seefg.Silver + "." ;
			}
			if( _seefg.Food != 0){
				_strInfo = _strInfo + "粮草:" + _seefg.Food + "." ;
			}
			if( _seefg.Mana != 0){
				_strInfo = _strInfo + "魔法:" + _seefg.Mana + "." ;
			}
			if( _seefg.Energy != 0){
				_strInfo = _strInfo + "能量:" + _seefg.Energy + "." ;
			}
			if( _seefg.Glory != 0){
				_strInfo = _strInfo + "荣誉:" + _seefg.Glory + "." ;
			}
			if( _seefg.Gold != 0){
				_strInfo = _strInfo + "金币:" + _seefg.Gold + "." ;
			}
			if( _seefg.ItmId != 0){
				Debug.Log("_seefg.ItmId : "+ _seefg.ItmId);
				Debug.Log("_seefg.ItmPos : "+ _seefg.ItmPos);
				string itemName = string.Empty;
				SqliteDataReader _eqpmntReader = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '"+_seefg.ItmId + "'");
				// The last matching row's Name is kept, and no matching row leaves the name empty.
				while(_eqpmntReader.Read()){
					itemName = _eqpmntReader.GetString(_eqpmntReader.GetOrdinal("Name"));
				}
				_strInfo = _strInfo + "物品:" + itemName + "." ;
				
			}
			
			
			entityType.infoText.Text = _strInfo;
			return true;
			
		}else if(telegram.Msg == 163){
			//服务器传来返回值
			int _code = (int)telegram._BehaObj;
			switch( _code ){
			case 0:
				entityType.dialogue(0 , "添加好友成功");
				// Code 0 first dismisses, then brings in, the panels listed in the back
				// dictionaries that HaoYouJiangLi_2.initNavigationArray built for panelType 49.
				entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISSMISS , entityType._DissMissBack);
				entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRINGIN , entityType._BringInBack);
				break;
			case 1:
				entityType.dialogue(0 , "您已经有好友了,不可以继续添加");
				break;
			case 2:
				entityType.dialogue(0 , "该玩家不存在");
				break;
			case 3:
				entityType.dialogue(0 , "该玩家已经有好友了");
				break;
			case 4:
				entityType.dialogue(0 , "不能添加自己为好友");
				break;
			
			}
			// Codes outside 0 to 4 show no dialog, yet the message still counts as handled.
			return true;

		}
		return base.OnMessage( entityType, telegram );
	}
}
