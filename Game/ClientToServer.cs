/*
 * Builds a SystemPackage for main command 230 with the caller's sub-command and the current game
 * state. It passes the package to MessageDispatcher for the given state machine as an intro-fight
 * request from the client entity. Awake stores the instance in a static field so other code can
 * call it. The three overloads differ only in their payload: none, an int wrapped in a XiaoID
 * struct, or a raw byte array.
 */
using UnityEngine;

public class ClientToServer : MonoBehaviour {
    public static ClientToServer m_instance;

    void Awake()
    {
        m_instance = this;
    }

    public void CmdToServer(int _stateMachineId, int m_wSubCode)
    {
        // An empty payload gives wDataSize 0.
        byte[] data = new byte[0];
        SystemPackage package = new SystemPackage();

        //state
        package.state = GameDatas.sGameState;
        package.wMainCmdID = 230;
        package.wSubCmdID = (ushort)m_wSubCode;
        package.wDataSize = (ushort)data.Length;
        package.dataObj = data;
        MessageDispatcher.Instance().DispatchMessage(0.00001f, _stateMachineId, (int)MessageType.Msg_Request_Intro_Fight, (int)EntityType.Entity_Client, this, package, null);
    }

    public void CmdToServer(int _stateMachineId, int m_wSubCode, int _tempValue)
    {
        XiaoID _xiaoID = new XiaoID();
        _xiaoID.xiaoId = _tempValue;
        // The int goes through the XiaoID struct, so StructToBytes decides the byte layout and
        // length.
        byte[] data = GameTools.StructToBytes(_xiaoID);
        SystemPackage package = new SystemPackage();

        //state
        package.state = GameDatas.sGameState;
        package.wMainCmdID = 230;
        package.wSubCmdID = (ushort)m_wSubCode;
        package.wDataSize = (ushort)data.Length;
        package.dataObj = data;
        MessageDispatcher.Instance().DispatchMessage(0.00001f, _stateMachineId, (int)MessageType.Msg_Request_Intro_Fight, (int)EntityType.Entity_Client, this, package, null);
    }


    public void CmdToServer(int _stateMachineId, int m_wSubCode, byte[] _tempByte)
    {
        // The caller's array is stored as is, with no copy made here. A null array throws at
        // data.Length, and a length above 65535 wraps when cast to ushort.
        byte[] data = _tempByte;
        SystemPackage package = new SystemPackage();

        //state
        package.state = GameDatas.sGameState;
        package.wMainCmdID = 230;
        package.wSubCmdID = (ushort)m_wSubCode;
        package.wDataSize = (ushort)data.Length;
        package.dataObj = data;
        MessageDispatcher.Instance().DispatchMessage(0.00001f, _stateMachineId, (int)MessageType.Msg_Request_Intro_Fight, (int)EntityType.Entity_Client, this, package, null);
    }
}
