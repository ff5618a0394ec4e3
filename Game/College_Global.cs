/*
 * Applies the server's College replies as a shared singleton state. Enter, Execute and Exit only
 * forward to the base state. OnMessage picks a case by message id, decodes package.dataObj into
 * that case's struct and stores it in GameDatas.tServerUserData or on the College entity. It then
 * refreshes views, deducts silver or gold, releases the screen lock or switches the FSM state.
 * Skill entries collect in c_gr_SkillInfo; learn replies replace or append entries in that same
 * list.
 */
using UnityEngine;

/// <summary>
/// Global state for College: it applies the server's replies (CollegeMsg); the other hooks only
/// forward to the base state.
/// </summary>
public class College_Global : State<College>
{
	private static College_Global m_instance;
	
	public College_Global()
	{}
	
	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// </summary>
	public static College_Global Instance()
	{
		if( m_instance == null )
		{
			m_instance = new College_Global(  );
		}
		return m_instance; 
	}
	
		//在状态“begin”中只被调用一次
	public override void Enter(College entityType)
	{
		base.Enter(entityType );
	}
	
	// 每当此状态的角色更新调用一次
	public override void Execute(College entityType)
	{
		base.Execute ( entityType );
	}
	
	// 此状态被结束时调用一次
	public override void Exit(College entityType)
	{
		base.Exit (  entityType );
	}

	//服务器回复
	public override bool OnMessage( College entityType, Telegram telegram )
	{
		SystemPackage package = telegram._BehaObj as SystemPackage;
		switch( telegram.Msg )
		{
			case (int)CollegeMsg.eMsgSkillInfo:
				GameDatas.tServerUserData.c_gr_SkillInfo.Add( GameTools.BytesToStruct( package.dataObj, typeof(CMD_GR_SkillInfo) ) );
				return true;

			case (int)CollegeMsg.eMsgSkillInfoEnd:
				GameDatas.tServerUserData.c_gr_SkillInfoEnd = (CMD_GR_SkillInfoEnd)GameTools.BytesToStruct( package.dataObj, typeof(CMD_GR_SkillInfoEnd) );
				// A new empty struct, not null as in the talent-learn case.
				entityType.cmd_gr_skillinfo = new CMD_GR_SkillInfo();
				// 专属页（delegateType 3、5）请求的技能信息建专属面板，其余建技能表；两者都按delegateType导航
				if( entityType.delegateType == 3 || entityType.delegateType == 5 )
					entityType.UpdataViewItem( NAVIGATION_MESSAGE.UPDATA_PANELMANAGER, (int)EnumClientDataType.ZhuanShu );
				else
					entityType.UpdataViewItem( NAVIGATION_MESSAGE.UPDATA_PANELMANAGER, (int)EnumClientDataType.UserJiNeng );
				return true;

			case (int)CollegeMsg.eMsgTalentInfo:
				GameDatas.tServerUserData.c_gr_talentInfo = (CMD_GR_TalentlInfo)GameTools.BytesToStruct( package.dataObj, typeof(CMD_GR_TalentlInfo) );
				entityType.cmd_gr_talentInfo = GameDatas.tServerUserData.c_gr_talentInfo;
				entityType.UpdataViewItem( NAVIGATION_MESSAGE.UPDATA_PANELMANAGER, (int)EnumClientDataType.UserTianFu );
				entityType.ViewNavigation( NAVIGATION_MESSAGE.POP_VIEW, entityType._DissMiss );
				entityType.ViewNavigation( NAVIGATION_MESSAGE.GO_VIEW, entityType._BringIn );
				return true;

			case (int)CollegeMsg.eMsgSkillLearnSucess:
			case (int)CollegeMsg.eMsgZhuanShuLearnSucess:
				CMD_GR_SkillInfo learned = (CMD_GR_SkillInfo)GameTools.BytesToStruct( package.dataObj, typeof(CMD_GR_SkillInfo) );
				// 同一系（技能ID/100）的旧等级换成学会的这个
				System.Collections.ArrayList items = GameDatas.tServerUserData.c_gr_SkillInfo;
				// Starting at Count means "no match". The loop keeps the last index whose id
				// shares the learned id's family. For example, learned 305 and stored 302 at index
				// 1 both give 3, so items[1] is replaced. With no stored id from 300 to 399, the
				// learned entry is appended.
				int found = items.Count;
				for( int i = 0; i < items.Count; i++ )
				{
					if( ((CMD_GR_SkillInfo)items[i]).skillSave.cbId / 100 == learned.skillSave.cbId / 100 ) found = i;
				}
				if( found < items.Count ) items[found] = learned; else items.Add( learned );
				if( telegram.Msg == (int)CollegeMsg.eMsgSkillLearnSucess )
				{
					// 学费是技能表选中时记下的；学会的技能在重建的技能表里重新选中
					entityType.UpdataViewUser( new int[]{ (int)UPDATAVIEWTYPE.silver, (int)UPDATEOP.MINUS, entityType._learn_dwTution } );
					entityType._ReJineng = learned;
					entityType.UpdataViewItem( NAVIGATION_MESSAGE.CMD_GETALWARDS, (int)EnumClientDataType.UserJiNeng );
				}
				else
				{
					// The gold cost of a ZhuanShu learn comes from CleanCd.getNum(10), not from
					// the reply.
					entityType.UpdataViewUser( new int[]{ (int)UPDATAVIEWTYPE.gold, (int)UPDATEOP.MINUS, CleanCd.getNum( 10 ) } );
					entityType.UpdataViewItem( NAVIGATION_MESSAGE.CMD_GETALWARDS, (int)EnumClientDataType.ZhuanShu );
				}
				entityType.closeScreenLock();
				return true;

			case (int)CollegeMsg.eMsgTalentLearnSucess:
				// The new talent id is the entity's _talent_id, not decoded from the package. The
				// byte cast keeps only its low 8 bits.
				GameDatas.tServerUserData.c_gr_talentInfo.cbTalentId = (byte)entityType._talent_id;
				GameDatas.tServerUserData.c_gr_l.cbTalentId = (byte)entityType._talent_id;
				entityType.cmd_gr_talentInfo = GameDatas.tServerUserData.c_gr_talentInfo;
				// 天赋变了，技能表的天赋技能也变：下次进入技能页重新请求技能信息
				entityType.cmd_gr_skillinfo = null;
				// The talent gold cost uses CleanCd.getNum(11).
				entityType.UpdataViewUser( new int[]{ (int)UPDATAVIEWTYPE.gold, (int)UPDATEOP.MINUS, CleanCd.getNum( 11 ) } );
				entityType.UpdataViewItem( NAVIGATION_MESSAGE.CMD_GETALWARDS, (int)EnumClientDataType.UserTianFu );
				entityType.GetFSM().ChangeState( College_TalentLearnSucess.Instance() );
				entityType.closeScreenLock();
				return true;

			case (int)CollegeMsg.eMsgSkillChangeSucess:
				entityType.GetFSM().ChangeState( College_GameDatasSkill.Instance() );
				entityType.closeScreenLock();
				return true;

			case (int)CollegeMsg.eMsgSkillCleanSucess:
				// Resets every equipped-skill slot to its default value and keeps the array
				// length, before the state change.
				System.Array.Clear( GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill, 0, GameDatas.tServerUserData.c_gr_SkillInfoEnd.equipSkill.Length );
				entityType.GetFSM().ChangeState( College_UpdateEquipSkill.Instance() );
				return true;

			case (int)CollegeMsg.eMsgError:
				// The screen lock is released before the dialogue. Error code 1 shows a silver
				// shortage, 2 shows a gold shortage, and any other code shows a generic retry
				// message.
				CMD_GR_CollegeError error = (CMD_GR_CollegeError)GameTools.BytesToStruct( package.dataObj, typeof(CMD_GR_CollegeError) );
				entityType.closeScreenLock();
				switch( error.lErrorCode )
				{
					case 1:
						entityType.dialogue( 100, "银币不足!" );
						break;
					case 2:
						entityType.dialogue( 100, "金币不足!" );
						break;
					default:
						entityType.dialogue( 100, "学习失败,请重试!" );
						break;
				}
				return true;
		}
		// Message ids not handled here go to the base state's OnMessage, whose result is returned.
		return base.OnMessage( entityType, telegram );
	}
}
