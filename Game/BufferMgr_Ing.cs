/*
 * Active buffer state of the BufferMgr state machine, reached through a lazily created shared
 * instance. Each Execute polls the manager's bufferAnims array and releases every non-null
 * animation that has stopped, together with the clip at the same index, counting each release in
 * bufferNumber. When that count equals currentData.fight.bufcount, the array is cleared, the
 * counter is reset and the machine switches to Idle.
 */
using UnityEngine;

public class BufferMgr_Ing : State<BufferMgr>
{
    private static BufferMgr_Ing m_instance;

    public BufferMgr_Ing()
    { }

    public static BufferMgr_Ing Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BufferMgr_Ing();
        }
        return m_instance;
    }

    public override void Enter(BufferMgr entityType)
    {
        base.Enter(entityType);
    }
    /// <summary>
    /// 状态改变过滤条件
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(BufferMgr entityType)
    {
        if (entityType.bufferAnims == null)
        {
            Debug.Log("44444444444444444444444444444444");
            return;
        }
        for (int i = 0; i < entityType.bufferAnims.Length; i++)
        {
            if (entityType.bufferAnims[i] != null)
            {
                if (!entityType.bufferAnims[i].isPlaying)
                {
                    // bufferClips is read at the same index, so it must be at least as long as
                    // bufferAnims.
                    ReleaseAnim.Release(entityType.bufferAnims[i], entityType.bufferClips[i]);
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, -1, 2006, 503, entityType, null, null);
                    entityType.bufferNumber++;
                    Debug.Log("111111111111111111111111111111111");
                }
                // Example: with bufcount 3, bufferNumber starting at 0 and three stopped
                // animations, the count reaches 3 at index 2, so the loop breaks and Idle is
                // entered in this frame.
                if (entityType.bufferNumber == entityType.currentData.fight.bufcount)
                {
                    Debug.Log("2222222222222222222222222222222");
                    entityType.bufferAnims = null;
                    Debug.Log("33333333333333333333333333333333");
                    entityType.isFlag = true;
                    entityType.bufferNumber = 0;
                    break;
                }
            }
        }

        if (entityType.isFlag)
        {
            entityType.isFlag = false;
            entityType.GetFSM().ChangeState(BufferMgr_Idle.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(BufferMgr entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(BufferMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
