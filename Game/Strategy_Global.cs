/*
 * Handles server replies to a Strategy change request. Message 100 confirms the change: it stores
 * the requested tactics in the user data, shows a success dialog and releases the screen lock.
 * Message 101 decodes a CMD_GR_StrategyError, and every error ID ends in the same failure dialog
 * and lock release. Other messages go to the base State handler.
 */
using UnityEngine;

public class Strategy_Global : State<Strategy>
{
    private static Strategy_Global m_instance;

    public Strategy_Global()
    {
    }

    public static Strategy_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Strategy_Global();
        }
        
        return m_instance;
    }

    public override void Enter(Strategy entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Strategy entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Strategy entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(Strategy entityType, Telegram telegram)
    {

        if (telegram.Msg == 100)
        {
            // Clone gives the stored user data its own array, so later edits to the request's
            // cbTactics buffer do not change the saved tactics. A null cbTactics throws
            // NullReferenceException here, before the dialog or unlock.
            GameDatas.tServerUserData.c_gr_l.tacties = (byte[])entityType._cmd_gr_requestStrategy.cbTactics.Clone();
            entityType.dialogue(100, "改变策略成功!");
            entityType.closeScreenLock();//关闭数据锁
            Debug.Log(" 改变成功 ");
            return true;
        }
        else if(telegram.Msg == 101)
        {
            // telegram._BehaObj must be a SystemPackage, or this cast throws before the lock is
            // released.
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            CMD_GR_StrategyError dataObj = (CMD_GR_StrategyError)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_StrategyError));

            // Error IDs 9 and 11 show a dialog and release the lock. Any other ID also shows a
            // dialog and releases the lock.
            if (dataObj.dwErrorID == 9u)
            {
                entityType.dialogue(100, "改变策略设定出错,请重新设定!");
                entityType.closeScreenLock();//关闭数据锁
                return true;
            }
            else if (dataObj.dwErrorID == 11u)
            {
                entityType.dialogue(100, "改变策略设定出错,请重新设定!");
                Debug.Log("9-数据库查询异常");
                entityType.closeScreenLock();//关闭数据锁
                return true;
            }
            entityType.dialogue(100, "改变策略设定出错,请重新设定!");
            entityType.closeScreenLock();//关闭数据锁
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
