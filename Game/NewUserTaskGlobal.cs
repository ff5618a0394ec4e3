/*
 * Acts as the global state that reads telegram codes sent to the new-user guide and maps each one
 * to a state change or an action on the owner. Codes 7 to 9 open the level tutorials, 5 and 6
 * handle skipping, and 0 to 4 steer the guide steps. The step codes 0 to 4 only act while the
 * server's c_gr_l.State is below NewUserTask.skipNumber. Codes 0 to 3 and 5 to 9 return true,
 * while code 4 returns whatever the base handler gives.
 */
using UnityEngine;


public class NewUserTaskGlobal : State<NewUserTask>
{
    private static NewUserTaskGlobal m_instance;
    public NewUserTaskGlobal() { }
    #region 获取单例 

    public static NewUserTaskGlobal Instance()
    {
        if (m_instance == null)
        {
            m_instance = new NewUserTaskGlobal();
        }
        return m_instance;
    }


    #endregion
    public override void Enter(NewUserTask entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(NewUserTask entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(NewUserTask entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(NewUserTask entityType, Telegram telegram)
    {
        if (telegram.Msg == 9)//第13级
        {
            // A non-null _zhuanShuObj means its hint already exists, so the state is not entered
            // again.
            if (entityType._zhuanShuObj == null)
            {
                entityType.GetFSM().ChangeState(UserLevelZhuanShu.Instance());
            }
            UnityEngine.Debug.LogWarning("角色13级  开启专属");
            return true;
        }
        else if (telegram.Msg == 8)//第10级
        {
            // Both checks keep the talent hint from being rebuilt, since CollegeLevelTalent sets
            // IsTanlentSucess on its first entry.
            if (entityType._taentObj == null && !entityType.IsTanlentSucess)
            {
                entityType.GetFSM().ChangeState(CollegeLevelTalent.Instance());
            }
            UnityEngine.Debug.LogWarning("学院10级  开启天赋");
            return true;
        }
        else if (telegram.Msg == 7)//第15级
        {
            entityType.DestroyTalentAndZhuanShu();
            entityType.GetFSM().ChangeState(GuanDiTenFifteen.Instance()); //开启官邸15级别教学
            UnityEngine.Debug.LogWarning("官邸15级别 开启教学");
            return true;
        }
        else if (telegram.Msg == 6)//跳过成功
        {
            UnityEngine.Debug.LogWarning("跳过成功");
            entityType.closeScreenLock();
            return true;
        }
        else if (telegram.Msg == 5)//发送成功
        {
            UnityEngine.Debug.LogWarning("发送跳过成功");
            entityType.cmdToServerForSkipTask();
            return true;
        }
        else if (telegram.Msg == 0)//获取保存成功
        {
            if (GameDatas.tServerUserData.c_gr_l.State < NewUserTask.skipNumber)
            {
                entityType.SendDataToServr = true;
                // Advances the locally held teach step, for example from 3 to 4, marks it
                // unfinished and copies it to the owner, with SendDataToServr set just before.
                ++GameDatas.tServerUserData._CMD_GR_TeachState.State;
                GameDatas.tServerUserData._CMD_GR_TeachState.Isfinish = 0;
                entityType._CMD_GR_TeachState = GameDatas.tServerUserData._CMD_GR_TeachState;
                // When TCHnum1 is 1 the current state is kept; otherwise the check task runs next.
                if (entityType._CMD_GR_TeachState.TCHnum1 != 1)
                {
                    entityType.GetFSM().ChangeState(NewUserCehckTask.Instance());
                }

            }
            // Runs whether or not the step advanced, so the screen lock is released in both cases.
            entityType.closeScreenLock();

            UnityEngine.Debug.LogWarning("获取保存成功");
            return true;
        }
        else if (telegram.Msg == 1)//任务最后一个在走，如果是最后一个,就不用执行了
        {
            if (GameDatas.tServerUserData.c_gr_l.State < NewUserTask.skipNumber)
            {
                UnityEngine.Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
                entityType.GetFSM().ChangeState(NewUserCehckTask.Instance());
            }
            return true;
        }
        else if (telegram.Msg == 2)//仅仅是保存进度，不强迫用户
        {
            if (GameDatas.tServerUserData.c_gr_l.State < NewUserTask.skipNumber)
            {
                entityType.GetFSM().ChangeState(ForResultCehckTask.Instance());
            }
            return true;
        }
        else if (telegram.Msg == 3)//完成任务强制执行下一步
        {
            if (GameDatas.tServerUserData.c_gr_l.State < NewUserTask.skipNumber)
            {
                entityType.GetFSM().ChangeState(EnforceGetTaskResult.Instance());
            }
            return true;
        }
        else if (telegram.Msg == 4)//强制备置异常用户
        {
            if (GameDatas.tServerUserData.c_gr_l.State < NewUserTask.skipNumber)
            {
                entityType.GetFSM().ChangeState(GuanDiInfo.Instance());
            }
        }
        // Codes not handled above, and code 4, fall through to the base handler.
        return base.OnMessage(entityType, telegram);
    }
}
