/*
 * Part of NewUserTask that undoes an unfinished guide step: it checks the finish flag, destroys
 * any arrow and hint objects, and returns the state machine to idle.
 */
using UnityEngine;

/// <summary>
/// 新手引导：掉线回滚
/// </summary>
public partial class NewUserTask
{
    /// <summary>
    /// 掉线时（SocketError.ShowErrorPanel）回滚：当前步骤没有完成，就清掉引导的箭头和提示文字，回到待机状态；
    /// 重新登录后iniDataAndDelegate按服务器保存的步骤（checkTask）重新进入这一步
    /// </summary>
    public void taskRollBack()
    {
        // Any nonzero Isfinish counts as finished, and then nothing is cleared.
        if (_CMD_GR_TeachState.Isfinish != 0)
            return;
        if (_taskRemindObject != null)
            Destroy(_taskRemindObject);
        if (_taskRemindTextObject != null)
            Destroy(_taskRemindTextObject);
        DestroyTalentAndZhuanShu();
        GetFSM().ChangeState(NewUserTaskIdle.Instance());
    }
}
