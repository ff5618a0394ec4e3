/*
 * Wires a button to a small state machine that sends a government upgrade request. A click plays a
 * sound, records the subcommand and switches the machine to its send state. The machine is ticked
 * every frame and gets every telegram routed to this entity. CmdToServer wraps the subcommand in a
 * package with no payload and hands it to the dispatcher.
 */
using UnityEngine;

public class GovernmentUp : BaseGameEntity
{
	public GovmentSave _govment_save;
	public UIButton governmentUp;
	
	[HideInInspector]
	public int wSubCode = 0;						
	
	/// <summary>
	/// Created in Start. Update and HandleMessage both use it, so neither can work before Start has
	/// run.
	/// </summary>
	private StateMachine<GovernmentUp> m_pStateMachine;	
	private void Start()
	{
		m_pStateMachine =new StateMachine<GovernmentUp>(this);
		
		// This ID is reused as wMainCmdID in CmdToServer, so the entity's ID and the main command
		// of its outgoing packages are the same number.
		SetID((int)CMD_MAIN.MAIN_MESSAGE_GOVERMENT_UP);	
		
		m_pStateMachine.SetGlobalStateState(GovernmentUp_Global.Instance());
		m_pStateMachine.SetCurrentState(GovernmentUp_Idle.Instance());

		// Registered only after the ID and both states are set, so any lookup by ID finds a ready
		// machine.
		EntityManager.Instance().RegisterEntity(this);
		
		iniDelegate();
	
	}
	void Update()
	{	
		m_pStateMachine.SMUpdate();	
	}
	protected void iniDelegate()
	{
		governmentUp.SetValueChangedDelegate(GovernmentUpDelegate);
	}
	
	protected void GovernmentUpDelegate(IUIObject obj)
	{
		this.UpdataeGameAudio(MUSIC.MUSIC_UP);
		
		// Set before the state change, so the subcommand is already in place when the send state
		// takes over.
		wSubCode = (int)DIRECT_CMD.SUB_GOV_UP;
		
		GetFSM().ChangeState(GovernmentUp_Send.Instance());
	}
	
	public StateMachine<GovernmentUp> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);			
	}
	
	//发送数据
	public void CmdToServer(int m_wSubCode)
	{		
		// The buffer is empty, so wDataSize is 0 and only the two command IDs carry the request.
		byte[] vSendBuffer = new byte[0];
		
		SystemPackage vPackage;
		vPackage = new SystemPackage();

		vPackage.state = GameDatas.sGameState;
		
		vPackage.wMainCmdID = (ushort)ID();
		vPackage.wSubCmdID = (ushort)m_wSubCode;
		vPackage.wDataSize = (ushort)vSendBuffer.Length;
		vPackage.dataObj = vSendBuffer;	
		
		MessageDispatcher.Instance().DispatchMessage(0, ID(), (int)MESSAGE_NEWWORK.MSG_S_CS_SHIP_TO_NETWORK, 2000,this,vPackage,null);		
	}	

}
