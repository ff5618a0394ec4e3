/*
 * Shows a system notice on a UI panel. Start sets up the state machine, registers the entity and
 * wires the back button to dismiss the panel. ViewUpdate, which needs systeMsg set first, brings
 * the notice panel in, turns markers in the text into color tags, splits it into lines and stamps
 * the current date.
 */
using UnityEngine;
using System;
using System.Text;
public class SystemMsg : BaseGameEntity
{
    private StateMachine<SystemMsg> m_pStateMachine;
    //界面管理器
    public UIPanelManager PanelMgr;
    //返回按钮
    public UIButton backBtn;
    //文字说明
    public SpriteText InfoText;
    //时间
    public SpriteText TimeText;

    public CMD_GP_SystemMsg systeMsg;
    void Start()
    {
        m_pStateMachine = new StateMachine<SystemMsg>(this);
        base.SetID(5);
        m_pStateMachine.SetGlobalStateState(SystemMsg_Global.Instance());
        m_pStateMachine.SetCurrentState(SystemMsg_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

        backBtn.SetValueChangedDelegate(backDelegate);

    }
    public void backDelegate(IUIObject obj)
    {
        PanelMgr.Dismiss();
    }
    /// <summary>
    ///  更新界面
    /// </summary>
    public void ViewUpdate()
    {
        TimeText.Text = string.Empty;
        InfoText.Text = string.Empty;
        PanelMgr.BringIn("_GongGao_Mgr_Panel");
        // The text is decoded from UTF-16 bytes and then passed through GameTools.CstringZero.
        string sMsg = GameTools.CstringZero(Encoding.Unicode.GetString(systeMsg.cbContent));
        // Each "*" becomes a yellow color tag and each "&" a red one.
        sMsg = sMsg.Replace("*", "[#FFFF00]");
        sMsg = sMsg.Replace("&", "[#EE3B3B]");
        // Each '@' starts a new line; every piece, including the last, gets a trailing newline.
        string[] ss= sMsg.Split('@');
        foreach (string item in ss)
        {
            InfoText.Text = InfoText.Text+item+"\n";
        }
        // Date parts are not zero-padded, so month 3 appears as "3", not "03".
        TimeText.Text = DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day;
    }
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    //注意这个方法必须提供比功能必须提供的方法
    public StateMachine<SystemMsg> GetFSM()
    {
        return m_pStateMachine;
    }
    //所有FSM都须在这个方法里注册消息
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
}
