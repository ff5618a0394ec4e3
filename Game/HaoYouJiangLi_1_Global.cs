/*
 * Global state of entity 250 that turns a gift-description package into display text.
 * HaoYouJiangLi_Global forwards message 162 here with the same SystemPackage it received. The
 * bytes are decoded into CMD_GR_SeeFdGift, each nonzero reward is appended, and an item name is
 * looked up in the local SQLite table DT_EqpmntInf. Other messages go to the base state.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class HaoYouJiangLi_1_Global : State<HaoYouJiangLi_1> {
	private static HaoYouJiangLi_1_Global mInstance;
	
	public HaoYouJiangLi_1_Global()
	{}
	
	public static HaoYouJiangLi_1_Global Instance()
	{
		if(mInstance == null)
		{
			mInstance = new HaoYouJiangLi_1_Global();
		}
		return mInstance;
	}
	
	//在状态“begin”中只被调用一次
	public override void Enter(HaoYouJiangLi_1 entityType)
	{
		base.Enter( entityType);
	}
	
	//每当此状态的角色更新调用一次
	public override void Execute(HaoYouJiangLi_1 entityType)
	{
		base.Execute( entityType);
	}
	
	//此状态被结束时调用一次
	public override void Exit(HaoYouJiangLi_1 entityType)
	{
		base.Exit( entityType);
	}
	public override bool OnMessage( HaoYouJiangLi_1 entityType, Telegram telegram )
	{
		if(telegram.Msg == 162 ){
			SystemPackage pak = (SystemPackage)telegram._BehaObj;
			byte[] buff = pak.dataObj;
			CMD_GR_SeeFdGift _seefg  = new CMD_GR_SeeFdGift();
			_seefg = (CMD_GR_SeeFdGift)GameTools.BytesToStruct( buff , typeof( CMD_GR_SeeFdGift ));	
			
			string _strInfo = "您已经成功填写了好友的ID!只能填写一名好友ID, 奖励仅限领取一次.您的好友也可领取相同奖励!" + '\n' + "礼包内容: ";
			// Each nonzero field appends its label, its value and a period, with no separator, in
			// field order. For example, Silver 100 and Gold 5 append 银币:100.金币:5.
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
				// If several rows match, the last row's Name wins. With no row the name stays
				// empty, but the item label is still appended.
				while(_eqpmntReader.Read()){
					itemName = _eqpmntReader.GetString(_eqpmntReader.GetOrdinal("Name"));
				}
				_strInfo = _strInfo + "物品:" + itemName + "." ;
				
			}
			
			
			entityType.infoText.Text = _strInfo;
			// Returning true marks message 162 as handled here.
			return true;
		}
		return base.OnMessage( entityType, telegram );
	}
}
