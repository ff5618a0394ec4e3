/*
 * Lets the player start a training request through a state machine. The training button plays a
 * sound and switches the machine to its send state. Any value change on the training panel closes
 * the screen lock. The machine is ticked every frame and handles the telegrams sent to this
 * entity. CmdToServer clears isTraining, then dispatches a package whose only content is the main
 * and sub command IDs.
 */
using UnityEngine;

public class Training : BaseGameEntity
{
	public UIPanel _trainingPnael;
	public College _college;
	public int delegateType=0;
	public UIButton _Training_btn;
	
	//是否已经训练
	public bool isTraining=false;
	
	private StateMachine<Training> m_pStateMachine;	
	private void Start()
	{
		isTraining = false;
		m_pStateMachine =new StateMachine<Training>(this);
		
		// The ID is also written as the main command ID of every package that CmdToServer builds.
		SetID((int)CMD_MAIN.MAIN_MESSAGE_COLLEGE);	
		
		m_pStateMachine.SetGlobalStateState(Training_Global.Instance());
		m_pStateMachine.SetCurrentState(Training_Idle.Instance());

		EntityManager.Instance().RegisterEntity(this);
		
		initDelegate();
	
	}
	public void initDelegate()
	{
		_Training_btn.SetValueChangedDelegate(trainingDelegate);	
		// A value change on the panel only releases the screen lock and does not touch the state
		// machine.
		_trainingPnael.SetValueChangedDelegate(trainingPnaelDel);	
	}
	
	public void trainingPnaelDel(IUIObject obj)
	{
		this.closeScreenLock();
	}
	
	void Update()
	{	
		m_pStateMachine.SMUpdate();	
	}
	
	public StateMachine<Training> GetFSM()
	{
		return m_pStateMachine;
	}
	
 	public void trainingDelegate (IUIObject obj)
	{
		this.UpdataeGameAudio(MUSIC.MUSIC_UP);
		GetFSM().ChangeState(Training_Send.Instance());	
	}	
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);			
	}
	
	//发送数据
	public void CmdToServer(int m_wSubCode)
	{		
		// Cleared before each request is dispatched.
		isTraining = false;
		
		// With an empty buffer, wDataSize is 0.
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
