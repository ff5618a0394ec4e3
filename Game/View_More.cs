/*
 * Shows the result of a multi-player battle from a byte packet and applies the local player's
 * rewards. Start builds a state machine and registers the view as an entity; Update ticks that
 * machine each frame, and incoming telegrams are routed to it. ReadInfo reads a win/lose flag from
 * the first byte, then decodes the remaining bytes as back-to-back fixed-size records and adds one
 * list row per record. For the local user, outside report-viewing or replay mode, it also fills an
 * empty bag slot with the dropped item and pushes stat updates. initNavigationArray fills the
 * tables used for moving into and out of this view.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Mono.Data.Sqlite;

public class View_More : BaseGameEntity
{
	//私有
	private StateMachine<View_More> m_pStateMachine;
	
	//显示的物品列表
	public UIScrollList moreResultList;
	public GameObject moreResultPrefab;
	
	/// <summary>
	/// Static, so it is shared by every instance; ReadInfo sets it from the first packet byte.
	/// </summary>
	[HideInInspector]
	public static bool _isWinOrLose;
	
	//标签
	public SpriteText _nameLabel;
	public SpriteText _levelLabel;
	public SpriteText _energyLabel;
	public SpriteText _honorLabel;
	public SpriteText _shengwangLabel;
	public SpriteText _goodsLabel;
	
	//标签文本初始化
	void InitLabelString()
	{
		// Resetting the flag here means every ReadInfo call starts from the "lose" state before
		// reading the packet.
		_isWinOrLose = false;
		
		_nameLabel.Text = string.Empty;
		_levelLabel.Text = string.Empty;
		_energyLabel.Text = string.Empty;
		_honorLabel.Text = string.Empty;
		_shengwangLabel.Text = string.Empty;
		_goodsLabel.Text = string.Empty;
	}
	
	new void Start()
	{
		// The machine is created before its states are set and before the entity is registered, so
		// telegrams delivered through HandleMessage always find a machine.
		m_pStateMachine = new StateMachine<View_More>(this);
		
		SetID(241);
		
		m_pStateMachine.SetGlobalStateState(View_More_Global.Instance());
		m_pStateMachine.SetCurrentState(View_More_Idle.Instance());
		
		EntityManager.Instance().RegisterEntity(this);
		
		InitLabelString();
	}
	
	void Update()
	{
		m_pStateMachine.SMUpdate();
	}

	//返回 状态机类型
	public StateMachine<View_More> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	
	public void ReadInfo(byte[] _bytes)
	{
		// Clearing first stops rows from a previous report piling up when ReadInfo is called
		// again.
		moreResultList.ClearList(true);
		
		InitLabelString();
		//胜负标识
		if(_bytes[0] == 0)
		{
			// Any nonzero first byte counts as a win. An empty array throws on the read of index
			// 0.
			_isWinOrLose = false;
		}
		else
		{
			_isWinOrLose = true;
		}
		
		//设置标签文本
		if(_isWinOrLose)
		{
			// The win and lose branches differ only in the color tag wrapped around each header.
			_nameLabel.Text = "[#ffcf00]名字[#]";
			_levelLabel.Text = "[#ffcf00]等级[#]";
			_energyLabel.Text = "[#ffcf00]能量[#]";
			_honorLabel.Text = "[#ffcf00]荣誉[#]";
			_shengwangLabel.Text = "[#ffcf00]声望[#]";
			_goodsLabel.Text = "[#ffcf00]获得物品[#]";
		}
		else
		{
			_nameLabel.Text = "[#e1be83]名字[#]";
			_levelLabel.Text = "[#e1be83]等级[#]";
			_energyLabel.Text = "[#e1be83]能量[#]";
			_honorLabel.Text = "[#e1be83]荣誉[#]";
			_shengwangLabel.Text = "[#e1be83]声望[#]";
			_goodsLabel.Text = "[#e1be83]获得物品[#]";
		}		
		
		//收到的字节数组
		byte[] bytes = _bytes;
		
		//收到的字节数总数
		int AllLen = bytes.Length;
		Debug.Log("接收的多人战报数据总长度 : " + AllLen);
		
		 
		//用收到的字节数除以结构体的长度 得到数量
		int StructLen = Marshal.SizeOf(typeof(DB_GR_SAVE_TEAMSINGLE_MASSAGE2));
		Debug.Log("多人战报结构体的长度 : " + StructLen);
		
		// Starts at 1 to skip the flag byte. With StructLen 100 and AllLen 201, records are read
		// at offsets 1 and 101. A trailing partial record is ignored, and a 1-byte packet yields
		// no rows.
		for(int i = 1; i + StructLen <= AllLen; i += StructLen)
		{

			byte[] _buf = new byte[StructLen];

			Array.Copy(bytes, i, _buf, 0, StructLen);
			
			DB_GR_SAVE_TEAMSINGLE_MASSAGE2 info = (DB_GR_SAVE_TEAMSINGLE_MASSAGE2)GameTools.BytesToStruct(_buf,typeof(DB_GR_SAVE_TEAMSINGLE_MASSAGE2));
			
			Debug.Log(">>>>>>>>>>>>>>>>国家 \t\t： " + info.cbCountry);
	 		Debug.Log(">>>>>>>>>>>>>>>>名字 \t\t： " + info.szPlayerName);
			Debug.Log(">>>>>>>>>>>>>>>>等级 \t\t： " + info.w_PlayerLv);
			Debug.Log(">>>>>>>>>>>>>>>>能量\t\t : " + info.dwGetenergy);
			Debug.Log(">>>>>>>>>>>>>>>>物品ID\t： " + info.dwGetthing);
			Debug.Log(">>>>>>>>>>>>>>>>物品位置\t： " + info.cbItemPos);
			Debug.Log(">>>>>>>>>>>>>>>>角色ID\t： " + info.dwUserId);
			Debug.Log(">>>>>>>>>>>>>>>>角色honor\t： " + info.honor);
			Debug.Log(">>>>>>>>>>>>>>>>角色shengwang\t： " + info.shengwang);
			Debug.Log(">>>>>>>>>>>>>>>>角色hp\t： " + info.userHp);
			Debug.Log(">>>>>>>>>>>>>>>>角色mp\t： " + info.userMp);	
			
			//当前角色的ID
			int UserID = (int)GameDatas.tServerUserData.c_gr_l.dwUserID;
			
			// Item and stat changes are applied only to a live result, never while viewing a
			// report or replaying.
			if(FightFactoryMgr.IsLookFightInfo == false && FightFactoryMgr.IsFightRePlay == false)
			{
				//如果是该角色，才把物品加入物品表
				if(info.cbItemPos != 0 && info.dwUserId == UserID)
				{
					//临时数组表没有这个位置的物品，才加入新的物品
					if(info.cbItemPos < GameDatas.tServerUserData.c_gr_iteminf.Length && GameDatas.tServerUserData.c_gr_iteminf[info.cbItemPos].dwItemId == 0)
					{
						// The guard above writes only when the position is inside the bag array
						// and that slot is still empty, so an existing item is never overwritten.
						GameDatas.tServerUserData.c_gr_iteminf[info.cbItemPos].byteBagPos = info.cbItemPos;
						GameDatas.tServerUserData.c_gr_iteminf[info.cbItemPos].dwItemId = info.dwGetthing;
						// The range is exclusive of 6 and inclusive of 106.
						if(info.cbItemPos > 6 && info.cbItemPos <=106)
						{
							GameDatas.tServerUserData.c_gr_iteminf[info.cbItemPos].dwStandSecond = 172800;
						}
						else
						{
							GameDatas.tServerUserData.c_gr_iteminf[info.cbItemPos].dwStandSecond = 0;
						}
						//查询数据库  获取物品的耐久度
						SqliteDataReader roadReader;
						// If no row matches, wDurability keeps its earlier value. If several rows
						// match, the last one wins.
						roadReader=ClientSqllite.db.ExecuteQuery("SELECT  Durability FROM DT_EqpmntInf WHERE ID='" + info.dwGetthing + "'");
						while(roadReader.Read())
						{
							GameDatas.tServerUserData.c_gr_iteminf[info.cbItemPos].wDurability = (ushort)(roadReader.GetInt32(roadReader.GetOrdinal("Durability")));
						}	
						Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@单人战斗 物品  位置 " + info.cbItemPos + " ID " + info.dwGetthing);
					}
					//查询当前关卡完成消耗的体力值
					SqliteDataReader roadReader1;
            		roadReader1=ClientSqllite.db.ExecuteQuery("SELECT  Stamina FROM DT_CstmsPssInf WHERE ID='" + PublicBianLiang.xiaoguankaId + "'");
					// Stays 0 when the stage has no stamina row.
					int _Stamina = 0;
           			while (roadReader1.Read())
					{
						_Stamina = roadReader1.GetInt32(roadReader1.GetOrdinal("Stamina"));
                	}
					// Each update passes a three-number array to the base entity; the third value
					// is the amount taken from the record or the query.
					base.UpdataViewUser(new int[3]{6,1,_Stamina});
					base.UpdataViewUser(new int[3]{1,1,(int)info.userHp});
					base.UpdataViewUser(new int[3]{4,1,(int)info.userMp});
					base.UpdataViewUser(new int[3]{0,0,(int)info.dwGetenergy});
					base.UpdataViewUser(new int[3]{3,0,(int)info.honor});
				}
				//单人战斗记录  关卡完成
				if(info.cbItemPos == 0 && info.dwUserId == UserID)
				{
					//查询当前关卡完成消耗的体力值
					SqliteDataReader roadReader2;
            		// A record with no item still applies the same five stat updates, only without
            		// touching the bag.
            		roadReader2=ClientSqllite.db.ExecuteQuery("SELECT  Stamina FROM DT_CstmsPssInf WHERE ID='" + PublicBianLiang.xiaoguankaId + "'");
					int _Stamina = 0;
          			while (roadReader2.Read())
					{
						_Stamina = roadReader2.GetInt32(roadReader2.GetOrdinal("Stamina"));
                	}
					base.UpdataViewUser(new int[3]{6,1,_Stamina});
					base.UpdataViewUser(new int[3]{1,1,(int)info.userHp});
					base.UpdataViewUser(new int[3]{4,1,(int)info.userMp});
					base.UpdataViewUser(new int[3]{0,0,(int)info.dwGetenergy});
					base.UpdataViewUser(new int[3]{3,0,(int)info.honor});
				}
			}
			
			// Every decoded record gets a row, whatever the mode or owner.
			GameObject  moreResult = (GameObject)GameObject.Instantiate(moreResultPrefab);
			
			moreResultList.AddItem(moreResult);
			
			MoreResultItem MoreComponent = moreResult.GetComponent<MoreResultItem>();
			
			// The row receives seven fields; item position, user ID, hp and mp are not shown.
			MoreComponent.SetInfo(info.cbCountry,info.szPlayerName,info.w_PlayerLv,info.dwGetenergy,info.dwGetthing,info.honor,info.shengwang);
		}
					
		//返回
		FightFactoryMgr.IsLookFightInfo = false;
		// Both flags are cleared after the loop, so the next report is treated as live unless one
		// of them is set again.
		FightFactoryMgr.IsFightRePlay = false;
	}
	
	// 根据界面  设置如何进出 指定界面
	public void initNavigationArray()
	{
		// Each of the four navigation tables holds a single entry under key 0.
		BringInPkg = new int[]{66,67};
		DissMissPkg = new int[]{0};
		
		BringInBackPgk 	= new int[]{66,67};
		DissMissBackPgk = new int[]{0};
		
		_BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringIn.Add(0, BringInPkg);
		_DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
		_DissMiss.Add(0, DissMissPkg); 
		
		_BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
		_BringInBack.Add(0, BringInBackPgk);
		_DissMissBack = new System.Collections.Generic.Dictionary<int, int[]>();
		_DissMissBack.Add(0, DissMissBackPgk); 
	}
}
