/*
 * Sends equipment-change requests to the server through a state-machine game entity. Start builds
 * the state machine with its global and idle states, sets the entity ID and registers the entity.
 * Update ticks the machine each frame, and HandleMessage passes incoming telegrams to it.
 * CmdToServer stores a request and sub-command, then serializes the stored request into a package
 * dispatched with no delay to the client network entity.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class ChangeEquip : BaseGameEntity
{
	//状态机
	private StateMachine<ChangeEquip> m_pStateMachine;
	
	public CMD_GR_RequestChgEquip cmd_gr_RequestInlay;
	
	public CMD_GR_ChangeEquipSucess cmd_gr_changeEquipSucess;
	
	public CMD_GR_TakeSysItemSuccess cmd_gr_TakeSysItemSuccess;
	
	public int wSubCode;
	
	public ItemSave _item_save;
	
	/// <summary>
	/// Static, so it is shared by every instance; each send resets it to false.
	/// </summary>
	public static bool changeEquipState = false;
	
	void Start () {
		
		//初始化状态机
		m_pStateMachine = new StateMachine<ChangeEquip>(this);
		
		SetID( (int)EntityType.ENTITY_CHANGEEQUIP );
		
		//设置全局状态	
		m_pStateMachine.SetGlobalStateState( ChangeEquip_Global.Instance());
		
		//设置当前状态
		m_pStateMachine.SetCurrentState( ChangeEquip_Idle.Instance());
		
		//注册对象
		EntityManager.Instance().RegisterEntity(this);
	}
	
	
	void Update () {
		
		m_pStateMachine.SMUpdate();
		
	}
	
	public StateMachine<ChangeEquip> GetFSM() 
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram) 
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	
	/// <summary>
	/// Stores the request and sub-code in fields before sending, because the one-argument overload
	/// reads the request from this.cmd_gr_RequestInlay rather than from a parameter.
	/// </summary>
	public void CmdToServer(int m_wSubCode, CMD_GR_RequestChgEquip cmd_gr_RI) 
	{
		Debug.Log( cmd_gr_RI.cbSrcIndex 
		           + "  " + cmd_gr_RI.cbDesIndex + " " 
		           + cmd_gr_RI.dwSrcEquipId + " " 
		           + cmd_gr_RI.dwDesEquipId );
		
		cmd_gr_RequestInlay = cmd_gr_RI;
		
		this.wSubCode = m_wSubCode;
		
		CmdToServer(m_wSubCode);
	}
	
	public void CmdToServer(int m_wSubCode) 
	{
		changeEquipState = false;
		
		CMD_GR_RequestChgEquip cmd_gr_RequestInlay = new CMD_GR_RequestChgEquip();
		
		cmd_gr_RequestInlay = this.cmd_gr_RequestInlay;
		
		byte[] _buffer = GameTools.StructToBytes( cmd_gr_RequestInlay );
		
		SystemPackage _package = new SystemPackage();
		
		_package.state = GameDatas.sGameState;
		
		_package.wMainCmdID = (ushort)this.ID();
		
		_package.wSubCmdID = (ushort)m_wSubCode;
		
		_package.wDataSize = (ushort)_buffer.Length;
		
		_package.dataObj = _buffer;
		
		MessageDispatcher.Instance().DispatchMessage( 0f, this.ID(), (int)EntityType.ENTITY_CLIENT_NETWORK, (int)TelegramMessage.SYSTEM_SENDMESSAGE, this, _package, null );
	}
	
}
