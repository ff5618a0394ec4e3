/*
 * Sends body-less requests to the server through a state-machine game entity. Start sets up the
 * global and idle states, the ID and registration; Update ticks the machine and HandleMessage
 * forwards telegrams to it.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class Replenish : BaseGameEntity
{
	//状态机
	private StateMachine<Replenish> m_pStateMachine;

	public int wSubCode;
	
	void Start () {

		//初始化状态机
		m_pStateMachine = new StateMachine<Replenish>(this);

		SetID( (int)EntityType.ENTITY_REPLENISH );

		//设置全局状态	
		m_pStateMachine.SetGlobalStateState( Replenish_Global.Instance());

		//设置当前状态
		m_pStateMachine.SetCurrentState( Replenish_Idle.Instance());

		//注册对象
		EntityManager.Instance().RegisterEntity(this);
	}
	

	void Update () {
		
		m_pStateMachine.SMUpdate();
		
	}
	
	public StateMachine<Replenish> GetFSM() 
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram) 
	{
		return m_pStateMachine.HandleMessage(telegram);
	}
	
	public void CmdToServer(int m_wSubCode) 
	{
		// The payload is empty, so wDataSize is 0 and only the entity ID and sub-code identify the
		// request.
		byte[] _buffer = new byte[0];
				
		SystemPackage _package = new SystemPackage();

		_package.state = GameDatas.sGameState;

		_package.wMainCmdID = (ushort)this.ID();

		_package.wSubCmdID = (ushort)m_wSubCode;

		_package.wDataSize = (ushort)_buffer.Length;

		_package.dataObj = _buffer;

		MessageDispatcher.Instance().DispatchMessage( 0f, this.ID(), (int)EntityType.ENTITY_CLIENT_NETWORK, (int)TelegramMessage.SYSTEM_SENDMESSAGE, this, _package, null );
	}

}
