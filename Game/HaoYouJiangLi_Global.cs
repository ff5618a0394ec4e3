/*
 * Global state of the claim panel, entity 249, that handles the two replies to its requests.
 * Message 162 carries a CMD_GR_SeeFdGift package: it shows the user ID, sets the claim button from
 * AlreadyGet and forwards the same package to entities 251 and 250 so their global states can show
 * the gift text. Message 164 answers a claim. It reports failure when HaveFd is 0, otherwise it
 * updates the button and, on a completed claim, the shown resources and the local item slot.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class HaoYouJiangLi_Global : State<HaoYouJiangLi> {
	private static HaoYouJiangLi_Global mInstance;
	
	public HaoYouJiangLi_Global()
	{}
	
	public static HaoYouJiangLi_Global Instance()
	{
		if(mInstance == null)
		{
			mInstance = new HaoYouJiangLi_Global();
		}
		return mInstance;
	}
	
	//在状态“begin”中只被调用一次
	public override void Enter(HaoYouJiangLi entityType)
	{
		base.Enter( entityType);
	}
	
	//每当此状态的角色更新调用一次
	public override void Execute(HaoYouJiangLi entityType)
	{
		base.Execute( entityType);
	}
	
	//此状态被结束时调用一次
	public override void Exit(HaoYouJiangLi entityType)
	{
		base.Exit( entityType);
	}
	public override bool OnMessage( HaoYouJiangLi entityType, Telegram telegram )
	{
		if(telegram.Msg == 162 ){
			
			SystemPackage pak = (SystemPackage)telegram._BehaObj;
			byte[] buff = pak.dataObj;
			
			CMD_GR_SeeFdGift _seefg  = new CMD_GR_SeeFdGift();
			_seefg = (CMD_GR_SeeFdGift)GameTools.BytesToStruct( buff , typeof( CMD_GR_SeeFdGift ));	
			entityType.idText.Text = "我的ID : " + _seefg.UserId;
			
			int _isLingquFlag  = _seefg.AlreadyGet;
			// AlreadyGet 0 reattaches LingQuDel and shows the unclaimed texture, and 1 detaches it
			// and shows the claimed one. Any other value leaves the button unchanged.
			if( _isLingquFlag == 0 ){
				entityType.lingquBtn.SetValueChangedDelegate(entityType.LingQuDel);
				entityType.lingquSprite.renderer.material.mainTexture = entityType.weilingquSprite;
			}else if( _isLingquFlag == 1 ){
				entityType.lingquBtn.RemoveValueChangedDelegate(entityType.LingQuDel);
				entityType.lingquSprite.renderer.material.mainTexture = entityType.yilingquSprite;
			}
			
			// Both forwards pass the same SystemPackage with a 0.0001 delay and this entity as
			// sender, so entities 251 and 250 decode identical bytes.
			MessageDispatcher.Instance().DispatchMessage(0.0001f , entityType.ID(),
				251 , 162 , entityType , pak ,null );
			MessageDispatcher.Instance().DispatchMessage(0.0001f , entityType.ID(),
				250 , 162 , entityType , pak ,null );
			return true;
		}else if(telegram.Msg == 164 ){
			
			SystemPackage pak = (SystemPackage)telegram._BehaObj;
			byte[] buff = pak.dataObj;
			
			CMD_GR_SeeFdGift _seefg  = new CMD_GR_SeeFdGift();
			_seefg = (CMD_GR_SeeFdGift)GameTools.BytesToStruct( buff , typeof( CMD_GR_SeeFdGift ));	
			entityType.idText.Text = "我的ID : " + _seefg.UserId;
			
			int _isLingquFlag  = _seefg.AlreadyGet;
			int _isFriendedFlag = _seefg.HaveFd;
			
			if( _isFriendedFlag == 0){
				// LingQuDel detached the handler on click, so a failed claim attaches it again to
				// allow a retry. HaveFd values other than 0 and 1 leave it detached.
				entityType.dialogue(0 , "奖励领取失败,请正确添加好友");
				entityType.lingquBtn.SetValueChangedDelegate(entityType.LingQuDel);
				entityType.lingquSprite.renderer.material.mainTexture = entityType.weilingquSprite;
			}else if( _isFriendedFlag == 1){
				
				if( _isLingquFlag == 0 ){
					entityType.lingquBtn.SetValueChangedDelegate(entityType.LingQuDel);
					entityType.lingquSprite.renderer.material.mainTexture = entityType.weilingquSprite;
				}else if( _isLingquFlag == 1 ){
					entityType.lingquBtn.RemoveValueChangedDelegate(entityType.LingQuDel);
					entityType.lingquSprite.renderer.material.mainTexture = entityType.yilingquSprite;
					
					entityType.dialogue(0 , "好友奖励领取成功");
					
					if( _seefg.Silver != 0){
						// Each nonzero reward is passed to UpdataViewUser as {index, 0, amount},
						// with the amount cast to int. Zero rewards make no call.
						entityType.UpdataViewUser( new int[3]{ 5 , 0 ,(int)_seefg.Silver } );
					}
					if( _seefg.Food != 0){
						entityType.UpdataViewUser( new int[3]{ 1 , 0 ,(int)_seefg.Food } );
					}
					if( _seefg.Mana != 0){
						entityType.UpdataViewUser( new int[3]{ 4 , 0 ,(int)_seefg.Mana } );
					}
					if( _seefg.Energy != 0){
						entityType.UpdataViewUser( new int[3]{ 0 , 0 ,(int)_seefg.Energy } );
					}
					if( _seefg.Glory != 0){
						entityType.UpdataViewUser( new int[3]{ 3 , 0 ,(int)_seefg.Glory } );
					}
					if( _seefg.Gold != 0){
						entityType.UpdataViewUser( new int[3]{ 2 , 0 ,(int)_seefg.Gold } );
					}

					Debug.Log(" : 获取的物品的位置Position : " + _seefg.ItmPos);
					// ItmPos must be a valid index into c_gr_iteminf whenever a claim succeeds,
					// because it is read here even when ItmId is 0.
					Debug.Log("_________________ GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].dwItemId : " + GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].dwItemId );
					// The reward item is written only into an empty slot, one whose dwItemId is 0.
					// An occupied slot is left as it is.
					if( GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].dwItemId == 0){	
						
						GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].byteBagPos = _seefg.ItmPos;
						GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].dwItemId = _seefg.ItmId;
						// The range is exclusive at EQUIP_PACKEGS and inclusive at
						// BACK_PACKEGE_HOTKEY.
						if( _seefg.ItmPos > (int)ITEM_POS.EQUIP_PACKEGS && _seefg.ItmPos <= (int)ITEM_POS.BACK_PACKEGE_HOTKEY  ){	//包裹物品有限期
							GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].dwStandSecond = 172800;
						}else{//装备物品无限期
							GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].dwStandSecond = (uint)0;
						}

						
						SqliteDataReader reader;
						
						//脆弱度
						reader = ClientSqllite.db.ExecuteQuery("SELECT  Durability FROM DT_EqpmntInf WHERE ID='" + _seefg.ItmId + "'");
						// If several rows match, the last one's durability wins. With no row the
						// slot keeps its previous durability.
						while (reader.Read())
						{
							GameDatas.tServerUserData.c_gr_iteminf[ _seefg.ItmPos ].wDurability = (ushort)reader.GetInt32(reader.GetOrdinal("Durability"));
						}


						
					}
				}
			}

			return true;
		}
		return base.OnMessage( entityType, telegram );
	}
}
