/*
 * Hit-reaction state for an ActorsMgr state machine. On every Execute it scans the manager's
 * target animations, and the first time each one stops it plays that actor's death or idle clip
 * and bumps the manager's number counter. Handled indices are tracked per manager, because one
 * singleton serves every manager. Once all targets are handled, it clears the counter and target
 * array, sends a message with a tiny delay and switches to the idle state.
 */
using UnityEngine;
using EasyMotion2D;
using System.Collections.Generic;

public class ActorsMgr_Behit : State<ActorsMgr>
{
    private static ActorsMgr_Behit m_instance;
    /// <summary>
    /// Keyed by manager because the shared singleton runs for every ActorsMgr; each set holds the
    /// target indices already handled in the current hit step.
    /// </summary>
    private readonly Dictionary<ActorsMgr, HashSet<int>> m_finished = new Dictionary<ActorsMgr, HashSet<int>>();
    /// <summary>
    /// Creates and stores an empty set on first lookup, so callers never receive null.
    /// </summary>
    private HashSet<int> Finished(ActorsMgr entityType)
    {
        HashSet<int> set;
        if (!m_finished.TryGetValue(entityType, out set))
        {
            set = new HashSet<int>();
            m_finished[entityType] = set;
        }
        return set;
    }
    public ActorsMgr_Behit () {  }
    public static ActorsMgr_Behit Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ActorsMgr_Behit();
        }
        return m_instance;
    }
    public override void Enter(ActorsMgr entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(ActorsMgr entityType)//--实时监测动画播放状态
    {
        // A null list means no hit step is in progress.
        if (entityType.target != null)
        {
            for (int i = 0; i < entityType.target.Length; i++)
            {
                // HashSet.Add returns false for an index already present, so a stopped target is
                // handled only once even though Execute runs each frame.
                if (!entityType.target[i].isPlaying && Finished(entityType).Add(i))
                {
                    ActorAttribute attribute = entityType.target[i].GetComponent<ActorAttribute>();
                    // HP at or below 0 plays _dead. ClampForever holds the last frame.
                    if (attribute.actorCurrentHp <= 0)
                    {
                        entityType.target[i].Play(attribute.actorType + attribute.actorTypeJB + "_dead");
                        // The clip's state is looked up by the same name just played, for example
                        // actorType "A" plus actorTypeJB "1" gives "A1_dead".
                        SpriteAnimationState state = entityType.target[i][attribute.actorType + attribute.actorTypeJB + "_dead"];
                        state.wrapMode = WrapMode.ClampForever;
                        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&_dead");
                    }
                    else
                    {
                        entityType.target[i].Play(attribute.actorType + attribute.actorTypeJB + "_stay");
                        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&_stay");
                    }

                    // Counts each target once, when it is first found not playing. The step completes when the
                    // count equals target.Length.
                    entityType.number++;
                    Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^entityType.number : " + entityType.number);
                }
            }
            if (entityType.number == entityType.target.Length)
            {
                // Reset before reporting, so the next hit step starts counting from zero.
                entityType.number = 0;
                entityType.target = null;
                entityType.MessageToFightFactory(0.0001f);
                entityType.GetFSM().ChangeState(ActorsMgr_Idle.Instance());
            }
        }
        base.Execute(entityType);
    }
    public override void Exit(ActorsMgr entityType)
    {
        // Dropping the set means the next entry into this state starts with no indices marked as
        // handled.
        m_finished.Remove(entityType);
        base.Exit(entityType);
    }
    public override bool OnMessage(ActorsMgr entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
