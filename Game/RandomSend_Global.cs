/*
 * A shared singleton state for RandomSend entities. Enter, Execute and Exit only forward to
 * State<RandomSend>. OnMessage handles two message kinds and passes every other telegram to the
 * base class.
 */
using UnityEngine;
public class RandomSend_Global : State<RandomSend>
{
    private static RandomSend_Global m_instance;
    public RandomSend_Global() { }
    /// <summary>
    /// The instance is created lazily on first use and shared by all entities. Any per-entity data
    /// therefore lives on the RandomSend argument, not in the state.
    /// </summary>
    public static RandomSend_Global Instance()
    {
        if (null == m_instance)
        {
            m_instance = new RandomSend_Global();
        }
        return m_instance;
    }

    public override void Enter(RandomSend entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(RandomSend entityType)
    {

        base.Execute(entityType);
    }

    public override void Exit(RandomSend entityType)
    {


        base.Exit(entityType);
    }
    public override bool OnMessage(RandomSend entityType, Telegram telegram)
    {

        if (telegram.Msg == (int)SearchTag.MT.LS_RecvMaininfo)//RS 开始通讯
        {
            // isFirtSend is static, so IsSendMsg runs for only the first LS_RecvMaininfo across
            // all RandomSend entities, until other code sets the flag again.
            if (RandomSend.isFirtSend)
            {
                entityType.IsSendMsg();
                RandomSend.isFirtSend = false;
            }

            // The telegram counts as handled even when the flag was already cleared.
            return true;
        }
        if (telegram.Msg == (int)SearchTag.MT.LS_DestroyView)//销毁
        {
            entityType.CancelIvk();
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
