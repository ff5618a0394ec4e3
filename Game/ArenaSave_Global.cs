/*
 * Handles server replies for the ArenaSave machine. Message 100 carries a SystemPackage whose
 * bytes are turned into a CMD_GR_ArenaSave struct. That struct is stored in the shared GameDatas
 * user record, and its cooldown is copied into the training data. The training view is then
 * refreshed and the screen lock released. Any other message goes to the base handler.
 */
using UnityEngine;

/// <summary>
/// 处理服务器返回的数据
/// </summary>
public class ArenaSave_Global : State<ArenaSave>
{
    private static ArenaSave_Global m_instance;
    public ArenaSave_Global()
    { }
    public static ArenaSave_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ArenaSave_Global();

        }
        return m_instance;
    }
    public override void Enter(ArenaSave entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(ArenaSave entityType)
    {

        base.Execute(entityType);
    }


    public override void Exit(ArenaSave entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ArenaSave entityType, Telegram telegram)
    {
        // Only message id 100 is handled here; every other id falls through to the base handler,
        // whose result is returned.
        switch (telegram.Msg)
        {
            case 100:
                {
                    // A direct cast, so a payload of any other type throws InvalidCastException.
                    SystemPackage sys_p = (SystemPackage)telegram._BehaObj;
                    // The entity's own copy is reset to default, while the decoded reply is kept
                    // in the shared GameDatas record.
                    entityType.cmd_gr_ArenaSave = default(CMD_GR_ArenaSave);
                    CMD_GR_ArenaSave cmd = (CMD_GR_ArenaSave)GameTools.BytesToStruct(sys_p.dataObj, typeof(CMD_GR_ArenaSave));
                    GameDatas.tServerUserData.c_gr_arenasave = cmd;
                    // The cooldown timer is copied from the reply before the view is refreshed, so
                    // the training countdown shows the server's time.
                    GameDatas.tServerUserData.cmd_gr_trainingSucess.dwChangeFullSecond = cmd.dwColdSeconds;
                    // The view is refreshed only after the shared data is written, so it reads the
                    // new values.
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.Trian, new int[] { 10 });
                    Debug.Log("当前经验\t\t " + cmd.dwExps);
                    Debug.Log("修炼剩余CD时间 " + cmd.dwColdSeconds);
                    // Returning true marks the message as handled, so the base handler is skipped.
                    entityType.closeScreenLock();
                    return true;
                }
                
        }
        return base.OnMessage(entityType, telegram);
    }

}
