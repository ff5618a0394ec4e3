/*
 * Global state of the BufferMgr machine that handles the buff telegram. It looks up an animation
 * id for each buff in the current FightData, then hands the seats and ids to PlayBuffer.
 */
using System.Linq;

using UnityEngine;
using Mono.Data.Sqlite;

public class BufferMgr_Global : State<BufferMgr>
{//(增益(2005 正 2002n) 减益(2005 2001n-2)负 2003n-4)
    private static BufferMgr_Global m_instance;
    public BufferMgr_Global () { }
    public static BufferMgr_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new BufferMgr_Global();
        }
        return m_instance;
    }
    public override void Enter(BufferMgr entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(BufferMgr entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(BufferMgr entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(BufferMgr entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)EMSGTYPE.BUFFER_CHANGE_FAZHAO)//----播放魔法场变化动画(包含Wind或Rain叠层)
        {
            int count = entityType.currentData.fight.bufcount;
            int[] tempTarget = new int[count];
            int[] tempBufferId = new int[count];
            SqliteDataReader view = null;
            for (int i = 0; i < count; i++)
            {
                tempTarget[i] = entityType.currentData.buffSand[i].sit;
                // Skill ids are derived as id*100 + 90001, so buff id 3 gives 90301.
                int tempId = entityType.currentData.buffSand[i].id * 100 + 90001;
                view = ClientSqllite.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + tempId + "'");
                // If several rows match, the last SkillAction wins; if none match, the entry stays
                // 0.
                while (view.Read())
                {
                    tempBufferId[i] = view.GetInt32(view.GetOrdinal("SkillAction"));
                }
                Debug.Log("&&&&&&&&&&&&&&&&&&&_tempbufferId[i] : " + tempBufferId[i]);
            }
            entityType.PlayBuffer(tempTarget, tempBufferId);
            // After starting the effects, the machine moves to BufferMgr_Ing.
            entityType.GetFSM().ChangeState(BufferMgr_Ing.Instance());
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
