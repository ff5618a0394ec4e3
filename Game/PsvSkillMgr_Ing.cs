/*
 * Waits for type-5 passive-skill animations to finish. Each frame it looks at psvskillAnims, and
 * for every clip that has stopped it releases it, sends one MSG_FIGHTOTHERRECEIVED and adds to
 * psvNumber. FightFactoryMgr_Dot counts these messages. Once psvNumber equals the array length,
 * the array is cleared and the machine returns to PsvSkillMgr_Idle.
 */
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;

public class PsvSkillMgr_Ing : State<PsvSkillMgr>
{
    static PsvSkillMgr_Ing m_instance;

    public static PsvSkillMgr_Ing Instance()
    {

        if (m_instance == null)
        {
            m_instance = new PsvSkillMgr_Ing();
        }

        return m_instance;

    }
    //------------------------------------ENTER()
    public override void Enter(PsvSkillMgr entityType)
    {
        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(PsvSkillMgr entityType)
    {
        // psvskillAnims is null until PlayPsvSkill fills it, and it is cleared again once all
        // clips are done.
        if (entityType.psvskillAnims == null)
        {
            return;
        }

        for (int k = 0; k < entityType.psvskillAnims.Length; k++)
        {
            if (entityType.psvskillAnims[k] != null)
            {
                if (!entityType.psvskillAnims[k].isPlaying)
                {
                    ReleaseAnim.Release(entityType.psvskillAnims[k], entityType.psvskillClips[k]);
                    // One message per finished clip; this is the count FightFactoryMgr_Dot
                    // compares with psv_buf_sum.
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, -1, (int)BaseSingleton.MyType.PSVM_TYPE, (int)Msg.MSG_FIGHTOTHERRECEIVED, entityType, null);

                    entityType.psvNumber++;
                    Debug.Log("555555555555555555555555555555");
                    Debug.Log("<<<<<<<<<<psvNumber : " + entityType.psvNumber);
                    Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>psvskillanims.length : " + entityType.psvskillAnims.Length);
                }
                // The check is inside the loop, so the array is cleared and the loop exits as soon
                // as the count matches, even before later elements are visited.
                if (entityType.psvNumber == entityType.psvskillAnims.Length)
                {
                    Debug.Log("++++++++++++++++++++psvnumber : " + entityType.psvNumber);

                    entityType.psvskillAnims = null;
                    entityType.psvNumber = 0;
                    entityType.isFlag = true;
                    Debug.Log("66666666666666666666666666666666666666");
                    break;
                }
            }
        }
        // isFlag carries the completion out of the loop and is cleared before the change, so the
        // next play request starts with it false.
        if (entityType.isFlag)
        {
            entityType.isFlag = false;
            entityType.GetFSM().ChangeState(PsvSkillMgr_Idle.Instance());
        }
        base.Execute(entityType);
    }

    //------------------------------------EXIT()
    public override void Exit(PsvSkillMgr entityType)
    {

        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(PsvSkillMgr entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
