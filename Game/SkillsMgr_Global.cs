/*
 * Global state for the skill manager, active alongside whichever state is current. It answers only
 * the run-skill message, from which it picks a target seat and starts the skill animation. Skills
 * whose action number is 0 are skipped: it sends the end messages directly. All other messages
 * fall through to the base State.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using EasyMotion2D;

/// <summary>
/// 技能全局管理器
/// </summary>
public class SkillsMgr_Global : State<SkillsMgr> {
    /// <summary>
    /// Lazily created single shared instance, reused by every SkillsMgr that uses this state.
    /// </summary>
    private static SkillsMgr_Global m_instance;

    public static SkillsMgr_Global Instance() {
        if (m_instance == null) {
            m_instance = new SkillsMgr_Global();
        }
        return m_instance;
    }

    public override void Enter(SkillsMgr entityType) {
        base.Enter(entityType);
    }

    ///<summary>
    /// 更新执行方法
    ///</summary>
    /// <param name="entityType">Entity type.实体类型</param>
    public override void Execute(SkillsMgr entityType) {
        base.Execute(entityType);
    }

    public override void Exit(SkillsMgr entityType) {
        base.Exit(entityType);
    }

    ///<summary>
    ///消息响应处理
    ///</summary>
    ///<param name="entityType "></param>
    public override bool OnMessage(SkillsMgr entityType, Telegram telegram) {
		// Seat signs encode the side: positive is right, negative is left, and targets are looked
		// for on the opposite side.
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_RUN_SKILLS_FIGHT) {      //技能行为
            //角色方位
            int _actor_sit = entityType.currentData.fight.sit;

            // A seat of 0 leaves this false, so such an actor searches for right-side targets.
            bool isActor = false;

            //判断角色的方位
            if (_actor_sit > 0)
            {
                isActor = true;//角色在右边
            }
            else if (_actor_sit < 0)
            {
                isActor = false;//角色在左边
            }
            //目标方位
            int _target_sit = 0;

            // Keeps the last opposite-side entry among the first numcount hit entries. For
            // example, for a right actor and hit seats [-1, 2, -3], the target becomes -3.
            for (int i = 0; i < entityType.currentData.fight.numcount; i++)
            {
                if (isActor)
                {
                    if (entityType.currentData.hitSand[i].sit < 0)
                    {
                        _target_sit = entityType.currentData.hitSand[i].sit;
                    }
                }
                else
                {
                    if (entityType.currentData.hitSand[i].sit > 0)
                    {
                        _target_sit = entityType.currentData.hitSand[i].sit;
                    }
                }

            }
            // With no opposite-side hit, it falls back to the last entry's seat whatever its side;
            // with numcount 0 the target stays 0.
            if(_target_sit == 0)
            {
                for (int i = 0; i < entityType.currentData.fight.numcount; i++)
                {
                    _target_sit = entityType.currentData.hitSand[i].sit;
                }
            }
            int skillActionid = 0;//动画编号
            // Reads only SkillAction to decide whether an animation exists; Play_SkillsAnim
            // queries the same table again for the full row.
            SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + (int)entityType.currentData.fight.skillid + "'");
            while (reader.Read())
            {
                skillActionid = reader.GetInt32(reader.GetOrdinal("SkillAction"));
            }
            //如果技能表现(SkillAction)字段有数据就播放动画否则就直接转换状态
            if (skillActionid != 0)
            {
                // The state changes only after Play_SkillsAnim has set skillAnim, which
                // SkillsMgr_Ing checks on its first Execute.
                entityType.Play_SkillsAnim((int)entityType.currentData.fight.skillid, entityType.currentData.fight.sit, _target_sit);
                entityType.GetFSM().ChangeState(SkillsMgr_Ing.Instance());
            }
            else
            {
                // No animation means the state does not change; the same end message is sent and
                // the fight factory is told one second later.
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)MESSAGE_TYPE.MSG_PALYER_END_AMIN, (int)MESSAGE_TYPE.MSG_RETURN_PLAYER_IDLE, entityType,4,null);
                entityType.MessageToFightFactory(1f);
            }
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
