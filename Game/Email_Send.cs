/*
 * Waits for a successful login, then sends the email's sub_gr_email command to the server and
 * returns the machine to Email_Idle.
 */
using UnityEngine;

public class Email_Send :State<Email> {

    static Email_Send m_instance;

    public Email_Send() {

    }

    public static Email_Send Instance() {
        if(m_instance == null) {
            m_instance = new Email_Send();
        }
        return m_instance;
    }

    public override void Enter(Email entityType) {
        base.Enter(entityType);
    }

    public override void Execute(Email entityType) {
     // Until the session state equals Loigin_Succ nothing is sent and the state stays put, so this
     // check reruns on each Execute.
     if(SessionPool.GetClientState(GameDatas.sGameState) == (int)ClientState.Loigin_Succ) {
            ClientDeBug.gDebug("发送数据到服务器",this);
			entityType.CmdToServer(entityType.sub_gr_email);
            // Leaving right after the send stops the command from going out again next update.
            entityType.GetFSM().ChangeState(Email_Idle.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(Email entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(Email entityType,Telegram telegram) {
        return base.OnMessage(entityType,telegram);
    }
}
