/*
 * Runs while a skill effect is active. Each frame, it either moves a looping effect toward its
 * target or, once the effect stops playing, releases it, notifies the fight factory and returns to
 * idle.
 */
using UnityEngine;
using EasyMotion2D;
/// <summary>
/// 技能进行状态
/// </summary>
public class SkillsMgr_Ing : State<SkillsMgr>
{

    private static SkillsMgr_Ing m_instance;

    public static SkillsMgr_Ing Instance() {
        if (m_instance == null) {
            m_instance = new SkillsMgr_Ing();
        }
        return m_instance;
    }
    public override void Enter(SkillsMgr entityType) {
        base.Enter(entityType);
    }

    public override void Execute(SkillsMgr entityType) {
        // Returns before base.Execute when no effect exists, so nothing else runs that frame.
        if(entityType.skillAnim == null)
        {
            return;
        }
        //当技能动画播放完毕时
        if (entityType.skillAnim.isPlaying == false) {

            // Release happens before the factory message and the switch to idle, so the finished
            // clone is handled before the manager can start another skill.
            ReleaseAnim.Release(entityType.skillAnim,entityType.skillClip);
            entityType.MessageToFightFactory(0.0001f);
            entityType.GetFSM().ChangeState(SkillsMgr_Idle.Instance());
        }
        else if (entityType.isSkillMove)
        {
            
            // Moves at most 1800 units per second, scaled by frame time; MoveTowards never
            // overshoots tempSkillPosition.
            entityType.skillAnim.transform.position = Vector3.MoveTowards(entityType.skillAnim.transform.position, entityType.tempSkillPosition, Time.deltaTime * 1800f);
            float distance = Vector3.Distance(entityType.skillAnim.transform.position, entityType.tempSkillPosition);
            // The 0.2 tolerance ends travel. Stopping the animation here moves looping effects
            // onto the release path above, while once-mode effects reach that path when their clip
            // ends.
            if(distance <= 0.2f)
            {
                entityType.isSkillMove = false;
                entityType.skillAnim.StopAll();
                Debug.Log("技能向目标移动完成");
            }
        }
        base.Execute(entityType);
    }

    public override void Exit(SkillsMgr entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(SkillsMgr entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }
}
