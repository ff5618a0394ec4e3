/*
 * Global state of the ActorsMgr machine, holding the telegram handlers that start each battle
 * action. Every branch reads the current FightData: the acting seat from fight.sit and the
 * affected seats from the first fight.numcount hitSand entries. Animation branches call the
 * matching ActorsMgr method and switch to ActorsMgr_Ing, which watches the clip and reports back.
 * Being attacked switches to ActorsMgr_Behit instead. The finish, disappear and appear branches
 * report to the fight factory without changing state, and unhandled messages go to the base State.
 */
using UnityEngine;

public class ActorsMgr_Global : State<ActorsMgr>
{
    /// <summary>
    /// Lazily created shared instance used by every machine that calls Instance, so it keeps no
    /// per-actor data.
    /// </summary>
    private static ActorsMgr_Global m_instance;
    public ActorsMgr_Global() { }
    public static ActorsMgr_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ActorsMgr_Global();
        }
        return m_instance;
    }
    public override void Enter(ActorsMgr entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(ActorsMgr entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(ActorsMgr entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ActorsMgr entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)EMSGTYPE.ACTORS_IDLE)//-----Idle演示
        {
            entityType.Idle(entityType.currentData.fight.sit);
            entityType.GetFSM().ChangeState(ActorsMgr_Ing.Instance());
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_MOVE_START)//----移动开始
        {
            entityType.Move_Start(entityType.currentData.fight.sit);
			Debug.Log("******************************************************角色开始移动");
            entityType.GetFSM().ChangeState(ActorsMgr_Ing.Instance());
            return true;
        }
        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_MOVE_TO_TARGET)//-----移动到目标
		{
			Debug.Log("******************************************************角色移动到目标");
			int flag_A = entityType.currentData.fight.sit;//当前攻击者的位置符号(表示正负)
			bool falg_B = false;
			if(flag_A > 0)//表示攻击者在右方
			{
				falg_B = true;
			}
			else if(flag_A < 0)//表示攻击者在左方
			{
				falg_B = false;
			}
			// B ends as the last hitSand seat on the side opposite the attacker, and a seat of 0
			// counts as left. For example, attacker 2 with hit seats 2, -3, -1 gives -1. With no
			// opposite seat, B stays 0.
			int B = 0;
			for(int i = 0; i < entityType.currentData.fight.numcount; i++)
			{
				if(falg_B == true)
				{
					if(entityType.currentData.hitSand[i].sit < 0)
					{
						B = entityType.currentData.hitSand[i].sit;
					}
				}
				else if(falg_B == false)
				{
					if(entityType.currentData.hitSand[i].sit > 0)
					{
						B = entityType.currentData.hitSand[i].sit;
					}
				}
			}
			entityType.Move_To_Target(entityType.currentData.fight.sit, B);
			entityType.GetFSM().ChangeState(ActorsMgr_Ing.Instance());
            return true;
        }
        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_MOVE_TO_SELF)//---移动回自己的位置
		{
			Debug.Log("******************************************************角色移动回自己的位置");
            entityType.Move_To_Self(entityType.currentData.fight.sit);
            entityType.GetFSM().ChangeState(ActorsMgr_Ing.Instance());
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_RELEASE_MAGIC)//-----释放魔法
        {
            entityType.Release_Magic(entityType.currentData.fight.sit);
            entityType.GetFSM().ChangeState(ActorsMgr_Ing.Instance());
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_ATTACK)//-----攻击
        {
            entityType.Attack(entityType.currentData.fight.sit);
            entityType.GetFSM().ChangeState(ActorsMgr_Ing.Instance());
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_BEING_ATTACK)//-----被彼攻击
        {
            //1.  表示被攻击目标位置集合(并去除重复目标)
            int B = 0;
            // target_sit collects seats whose hitnum/1000 is negative and that are not the
            // attacker; behit_ID collects seats whose quotient is positive. Integer division drops
            // hitnum from -999 to 999: -2500 gives -2 (target), 1500 gives 1, 800 gives 0
            // (skipped).
            int F = 0;
            int[] target_sit = new int[entityType.currentData.fight.numcount];
            int[] behit_ID = new int[entityType.currentData.fight.numcount];
            for (int i = 0; i < entityType.currentData.fight.numcount; i++)
            {
                int temp = 0;
                temp = entityType.currentData.hitSand[i].hitnum;
                temp = temp / 1000;
                if (temp < 0)
                {
                    if (entityType.currentData.hitSand[i].sit != entityType.currentData.fight.sit)
                    {
                        target_sit[B] = entityType.currentData.hitSand[i].sit;
                        B++;
                    }
                }
                else if (temp > 0)
                {
                    behit_ID[F] = entityType.currentData.hitSand[i].sit;
                    F++;
                }
            } 
            // Copies the filled prefixes, of lengths B and F, into exact-size arrays.
            int[] tempTarget = new int[B];
            int[] tempBehit = new int[F];
            for (int i = 0; i < B; i++)
            {
                tempTarget[i] = target_sit[i];
            }
            for (int i = 0; i < F; i++)
            {
                tempBehit[i] = behit_ID[i];
            }
            
            // An entry that repeats later is zeroed and counted, so the last copy survives: -1, 2,
            // -1 becomes 0, 2, -1 with number_A at 1.
            int number_A = 0;
            for (int i = 0; i < tempTarget.Length; i++)
            {
                for (int j = i + 1; j < tempTarget.Length; j++)
                {
                    if (tempTarget[i] == tempTarget[j])
                    {
                        number_A++;
                        tempTarget[i] = 0;
                        break;
                    }
                }
            }
            int number_B = 0;
            for (int i = 0; i < tempBehit.Length; i++)
            {
                for (int j = i + 1; j < tempBehit.Length; j++)
                {
                    if (tempBehit[i] == tempBehit[j])
                    {
                        number_B ++;
                        tempBehit[i] = 0;
                        break;
                    }
                }
            }
            // Sizes are the list lengths minus the zeroed duplicates. The copies below keep
            // nonzero seats in their original order, giving 2, -1 in the example.
            int[] FinalTargetSand = new int[tempTarget.Length - number_A];
            int[] FinalBehitSand = new int[tempBehit.Length - number_B];
            int A = 0;
            int B_1 = 0;
            for (int i = 0; i < tempTarget.Length; i++)
            {
                if (tempTarget[i] != 0)
                {
                    FinalTargetSand[A] = tempTarget[i];
                    A++;
                }
            }
            for(int i = 0; i < tempBehit.Length; i++)
            {
                if (tempBehit[i] != 0)
                {
                    FinalBehitSand[B_1] = tempBehit[i];
                    B_1++;
                }
            }
            
            // Plays hit effects on the deduplicated target seats, then hands the machine to
            // ActorsMgr_Behit.
            entityType.Being_Attacked(FinalTargetSand);
            entityType.GetFSM().ChangeState(ActorsMgr_Behit.Instance());
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_FIGHT_FINISH)//---切换信息
        {
            // Reports straight to the fight factory without playing anything or changing state.
            entityType.MessageToFightFactory(0.0001f);
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_DISAPPEAR)//---目标消失
        {
            // Disappear and Appear send their own report to the fight factory, so no state change
            // follows.
            entityType.Disappear(entityType.currentData.fight.sit);
            return true;
        }

        else if (telegram.Msg == (int)EMSGTYPE.ACTORS_APPEAR)//---目标出现
        {
            entityType.Appear(entityType.currentData.fight.sit);
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
