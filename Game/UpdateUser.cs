/*
 * A Unity component that registers as entity 11, runs its state machine every frame, sends a
 * logon-by-user-ID packet built from stored user data, and can switch to the "Update" scene. Start
 * sets the ID before registering, and incoming telegrams are passed to the state machine.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.Sqlite;

public class UpdateUser : BaseGameEntity
{
	/// <summary>
	/// 是否是局域网IP
	/// </summary>
	public bool IsLocalIpaddress = false;
	public string NetAddress;
	public ClientSqllite clientSqllite;

    private StateMachine<UpdateUser> m_pStateMachine;
	void Start()
	{
        SetID(11);
		//实例化状态机
		m_pStateMachine = new StateMachine<UpdateUser>(this);
		//添加全局状态
		m_pStateMachine.SetGlobalStateState(Updata_User_Global.Instance());
		//设置当前状态
		m_pStateMachine.SetCurrentState(Updata_User_Idle.Instance());
		//添加到Entity Manager进行管理
		EntityManager.Instance().RegisterEntity(this);


	}
	void Update()
	{
        m_pStateMachine.SMUpdate();
	}
	public StateMachine<UpdateUser> GetFSM()
	{
        return m_pStateMachine;
	}

	public override bool HandleMessage(Telegram telegram)
	{
        return m_pStateMachine.HandleMessage(telegram);
	}


	/// <summary>
	/// 发送登录数据包到服务端
	/// </summary>
	/// <param name="m_wSubCode"></param>
    public void CmdToServer(int m_wSubCode)
    {
        // The payload is the same for every sub code, because the sub code only sets the header.
        // It reads GameDatas.tServerUserData.c_gp_l, so that must be filled before this is called.
        CMD_GR_LogonByUserID msg = new CMD_GR_LogonByUserID();
        msg.dwUserID = GameDatas.tServerUserData.c_gp_l.dwUserID;
        msg.szPassWord = GameDatas.tServerUserData.c_gp_l.szPassWord;
		msg.dwPlazaVersion = 1;
        byte[] msgbytes = GameTools.StructToBytes(msg);
        SystemPackage mSystemPackage = new SystemPackage();

        mSystemPackage.state = GameDatas.sGameState;
		Debug.Log(mSystemPackage.state.ipaddress + " "+ mSystemPackage.state.port );

        mSystemPackage.wMainCmdID = (ushort)ID();
        mSystemPackage.wSubCmdID = (ushort)m_wSubCode;

		mSystemPackage.wDataSize = (ushort)msgbytes.Length;
        mSystemPackage.dataObj = msgbytes;

		Debug.Log("广场版本\t:"+msg.dwPlazaVersion);
		Debug.Log("用户 I D\t:" +msg.dwUserID);
        MessageDispatcher.Instance().DispatchMessage(0.0f, ID(), (int)ClientPacketHandlerCMD.MSG_SOCKET_REQ_DATA, (int)SocketCmdMessage.SMT_CHILD, this, mSystemPackage, null);
    }

	public void LoadUpdate(){
		StartCoroutine(loadUpdatae());
	}
	
	public IEnumerator loadUpdatae(){
		// Waits until unused assets are unloaded before loading the scene.
		yield return Resources.UnloadUnusedAssets();
		Application.LoadLevel("Update");
	}
}
