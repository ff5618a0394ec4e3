/*
 * Global state of the effects manager's state machine, answering the fight messages whatever the
 * current state is. Each message reads currentData and calls the matching EffectsMgr method. Most
 * steps reply with ACTOR_END_ACTION at once, some leave the reply to the called method, and effect
 * messages switch to EffectsMgr_Ing, which replies when the animation stops.
 */
using UnityEngine;

public class EffectsMgr_Global : State<EffectsMgr>
{
    private static EffectsMgr_Global m_instance;

    public static EffectsMgr_Global Instance()
	{
		if(m_instance == null)
		{
			m_instance = new EffectsMgr_Global ();
		}
		return m_instance;
	}
	
	public override void Enter (EffectsMgr entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (EffectsMgr entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (EffectsMgr entityType)
	{
		base.Exit (entityType);
	}
    
    public override bool OnMessage (EffectsMgr entityType,Telegram telegram)
    {
        // Plays the effect on the acting seat, then EffectsMgr_Ing waits for it to end before
        // replying.
        if(telegram.Msg == (int)GameFightMessage.FIGHT_NIRVANA)
        {
            //每个活动只有一个涅槃
            entityType.Play_Effect_Nirvana(entityType.currentData.fight.sit);
            entityType.GetFSM().ChangeState(EffectsMgr_Ing.Instance());
            return true;
        }
		else if(telegram.Msg == (int)GameFightMessage.SHOW_SKILL_HURT)
		{
			//显示伤害。
			if(entityType.currentData.fight.numcount==0)
            {
                // No targets: reply almost at once so the fight flow is not held up.
                entityType.MessageToFightFactory(0.0001f);
            }
            else 
            {
                // Uses the first numcount hitSand entries, so hitSand must hold at least that
                // many.
                for(int i=0;i<entityType.currentData.fight.numcount;i++)
				{
					entityType.Show_Result(entityType.currentData.hitSand[i].hitnum , entityType.currentData.hitSand[i].sit);
				}
				// one answer for the message, however many fighters it hits
				entityType.MessageToFightFactory(0.03f);
            }
			return true;
		}
        else if(telegram.Msg == (int)GameFightMessage.SHOW_SKILL_HP_MP)
        {
            //显示技能造成的数值变化。
            if(entityType.currentData.fight.numcount == 0) 
            {
                entityType.MessageToFightFactory(0.0001f);
            }
            else
            {
                // The hit value is also passed as the HP change, which Show_Hp_Mp divides by 1000.
                for(int i=0;i<entityType.currentData.fight.numcount;i++)
                {
                    ////创建血条 : i 是外部传入的 。
                    entityType.Show_Hp_Mp(entityType.currentData.hitSand[i].sit , entityType.currentData.hitSand[i].hitnum,0);
                }
                entityType.MessageToFightFactory(0.0001f);
            }
            return true;
        }
		else if(telegram.Msg == (int)GameFightMessage.SHOW_SKILL_NAME)
		{
			//播放技能名称
			entityType.Show_Skill_Name_And_Level((int)entityType.currentData.fight.skillid, entityType.currentData.fight.sit);
			// The reply is sent inside Show_Skill_Name_And_Level, and only when the acting seat
			// has a fighter.
			return true;
		}
        else if(telegram.Msg == (int)GameFightMessage.SCREEN_TO_BLACK)
        {
			//设置屏幕为黑。
			entityType.Screen_Black();
            entityType.MessageToFightFactory(0.0001f);
			return true;
        }
        else if(telegram.Msg == (int)GameFightMessage.SCREEN_TO_WHITE)
        {
			//设置屏幕为开启。
			entityType.Screen_White();
            entityType.MessageToFightFactory(0.0001f);
			return true;
        }
        else if(telegram.Msg == (int)GameFightMessage.SCREEN_TO_SHOCK)
        {
			//设置屏幕震动
			entityType.Screen_Shock();
			// The reply is sent inside Screen_Shock.
			return true;
        }
        else if(telegram.Msg == (int)GameFightMessage.SKILL_BEHIT_EFFECT)
        {
            //显示被击效果的方式和，特殊效果等比，所以贴A类型的效果，不需要特殊考虑。
            int[] _sit = new int[(int)entityType.currentData.fight.numcount];
            for(int i=0;i<_sit.Length;i++)
            {
                _sit[i] = entityType.currentData.hitSand[i].sit;
            }
            for(int i=0;i<_sit.Length ;i++)
            {
                entityType.Show_Behit_Effect(_sit[i]);
            }
            entityType.GetFSM().ChangeState(EffectsMgr_Ing.Instance());
            return true;
        }
        // Messages not listed here fall through to the base State handling.
        return base.OnMessage(entityType,telegram);
	}
}
