using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;

/// <summary>
/// Waits for type-4 passive-skill animations to finish. It works like PsvSkillMgr_Ing but sends no
/// message when a clip ends, so these clips do not count toward FightFactoryMgr_Dot's wait.
/// </summary>
public class PsvSkillMgr_ZhuTiao : State<PsvSkillMgr>
{
    static PsvSkillMgr_ZhuTiao m_instance;

    public static PsvSkillMgr_ZhuTiao Instance()
    {

        if (m_instance == null)
        {
            m_instance = new PsvSkillMgr_ZhuTiao();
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
        // Nothing happens until PlayPsvSkill has filled psvskillAnims.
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
                    entityType.psvNumber++;
                    Debug.Log("++++++++++++++++=================");
                }
                // When every clip has been counted, the array and count are cleared and
                // isZhutiaoFlag is set; the loop stops at once.
                if (entityType.psvNumber == entityType.psvskillAnims.Length)
                {
                    
                    entityType.psvskillAnims = null;
                    entityType.psvNumber = 0;
                    entityType.isZhutiaoFlag = true;
                    break;
                }
            }
        }
        // The flag is reset before returning to PsvSkillMgr_Idle so it is false for the next
        // request.
        if (entityType.isZhutiaoFlag)
        {
            entityType.isZhutiaoFlag = false;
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
