/*
 * Plays back one fight for FightFactoryMgr as a chain of singleton states; all fight data lives on
 * the FightFactoryMgr passed in, not in the states. FightFactoryMgr_Global reacts to messages: it
 * counts replies, starts a fight by moving to FightFactoryMgr_Read, or ends it. Read loads the
 * data and hands over to FightFactoryMgr_Scene_Animation for the background intro, then
 * FightFactoryMgr_Fight_Animation waits for an intro sprite to be gone. Each round then runs
 * FightFactoryMgr_Fight_Start (dequeue one FightData), FightFactoryMgr_Fighting (stages paced by
 * counted replies) and FightFactoryMgr_Dot (passive-skill and buffer animations, round counter).
 * When the queue is empty, FightFactoryMgr_Fight_End_Result dispatches the result and parks the
 * machine in FightFactoryMgr_Idle.
 */
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;
using System;

/// <summary>
/// Message handler for FightFactoryMgr: Enter, Execute and Exit only call the base state, and all
/// behaviour is in OnMessage. Any message it does not recognise goes to the base OnMessage.
/// </summary>
public class FightFactoryMgr_Global:State<FightFactoryMgr>
{
    static FightFactoryMgr_Global m_instance;

    /// <summary>
    /// Creates the single instance on first call; every state class below uses the same pattern, so
    /// one state object is shared and must keep no per-fight data of its own.
    /// </summary>
    public static FightFactoryMgr_Global Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Global();
        }

        return m_instance;

    }
    //------------------------------------ENTER()
    public override void Enter(FightFactoryMgr entityType)
    {
        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {
        base.Execute(entityType);
    }



    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        // Actor, skill and effect replies all add to the same messageNum counter, which
        // FightFactoryMgr_Fighting compares with msgCountOnce to decide that a stage is finished.
        if (telegram.Msg == (int)Msg.MSG_FIGHTACTORRECEIVED)
        {
            entityType.messageNum++;
            Debug.Log("接收到actor传来的消息 : " + entityType.messageNum);
            return true;
        }
        if (telegram.Msg == (int)Msg.MSG_FIGHTSKILLRECEIVED)
        {
            entityType.messageNum++;
            Debug.Log("接收skill传来的消息 : " + entityType.messageNum);
            return true;
        }
        if (telegram.Msg == (int)Msg.MSG_FIGHTEFFECTRECEIVED)
        {
            entityType.messageNum++;
            Debug.Log("接收effect传来的消息 : " + entityType.messageNum);
            return true;
        }
        // Starts a fight: the current music is stopped and the machine moves to
        // FightFactoryMgr_Read, which plays the background track chosen by replayMusicIndex.
        if (telegram.Msg == (int)Msg.MSG_FIGHTSTATESEND)
        {
            Debug.LogWarning("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            PlaySounds.m_instance.StopMusicSound();
            entityType.GetFSM().ChangeState(FightFactoryMgr_Read.Instance());
            return true;
        }
        // Loads an asset bundle keyed by the message value itself and picks replayMusicIndex with
        // the integer overload of Random.Range, whose upper bound is exclusive, so the index is 0,
        // 1 or 2. The state does not change here.
        if (telegram.Msg == (int)Msg.MSG_PASSMAXFIGHTSEND)
        {
            entityType.IniAssetBundle((int)Msg.MSG_PASSMAXFIGHTSEND);
            PlaySounds.m_instance.StopMusicSound();
            entityType.replayMusicIndex = UnityEngine.Random.Range(0, 3);
            return true;
        }
        if (telegram.Msg == (int)Msg.MSG_PASSMAXXIANGUIFIGHTSEND)
        {
            entityType.IniAssetBundle((int)Msg.MSG_PASSMAXXIANGUIFIGHTSEND);
            PlaySounds.m_instance.StopMusicSound();
            entityType.replayMusicIndex = UnityEngine.Random.Range(0, 3);

            return true;
        }
        // Ends the fight from whatever state is current: the intro sprite is destroyed if it still
        // exists, and the result is shown without dequeuing any further rounds.
        if (telegram.Msg == (int)Msg.MSG_FIGHTEND)
        {
            if(entityType.objSprite != null)
            {
                GameObject.Destroy(entityType.objSprite.gameObject);
            }
            entityType.GetFSM().ChangeState(FightFactoryMgr_Fight_End_Result.Instance());
            return true;
        }
        // Passive-skill and buffer animations report here; otherMessageNum is the count
        // FightFactoryMgr_Dot waits on before starting the next round.
        if (telegram.Msg == (int)Msg.MSG_FIGHTOTHERRECEIVED)
        {
            entityType.otherMessageNum++;
            Debug.Log("接收到buffer及psvskill传来的消息数量总和为 : " + entityType.otherMessageNum);
            return true;
        }

        return base.OnMessage(entityType, telegram);
    }


}

/// <summary>
/// Loading step of a fight, entered from FightFactoryMgr_Global on MSG_FIGHTSTATESEND.
/// </summary>
public class FightFactoryMgr_Read : State<FightFactoryMgr>
{
    static FightFactoryMgr_Read m_instance;

    public static FightFactoryMgr_Read Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Read();
        }

        return m_instance;

    }
    //------------------------------------ENTER()
    public override void Enter(FightFactoryMgr entityType)
    {

        // All the work happens in Enter: city audio is closed, fight music starts, InitZhandou
        // runs before ReadFightData, and then the machine moves on. Execute does nothing, so
        // nothing here waits.
        Debug.Log("this is the Read!");
        CityAudioMgr.instance.closeCitySource();
        PlaySounds.m_instance.PlayBg(entityType.replayMusicIndex);

        entityType.InitZhandou();
        entityType.ReadFightData();

        entityType.GetFSM().ChangeState(FightFactoryMgr_Scene_Animation.Instance());

        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {
        base.Execute(entityType);
    }



    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }


}

/// <summary>
/// Intro animation: the background shrinks back to normal height while the frame slides up into
/// place, and the fight animation starts only once both are done.
/// </summary>
public class FightFactoryMgr_Scene_Animation : State<FightFactoryMgr>
{
    static FightFactoryMgr_Scene_Animation m_instance;

    public static FightFactoryMgr_Scene_Animation Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Scene_Animation();
        }

        return m_instance;

    }
    //------------------------------------ENTER()


    public override void Enter(FightFactoryMgr entityType)
    {
        // The background starts stretched to 1.25 on y, and Execute shrinks it back toward 1.
        entityType.bgScale = 1.25f;

        entityType.bg.transform.localScale = new Vector3(entityType.bg.transform.localScale.x, entityType.bgScale, entityType.bg.transform.localScale.z);
        // The frame's current position is saved as the target before the frame is moved to
        // startPoint; swapping these two lines would make the target the start point itself.
        entityType.endPoint.position = entityType.bg_frame.transform.position;
        entityType.bg_frame.transform.position = entityType.startPoint.position;
        // isClickStart gates Execute, and Enter sets it again on each entry, so a repeated intro
        // starts fresh.
        entityType.isClickStart = true;

        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {

        if (entityType.isClickStart)
        {
            // The scale drops 0.1 per second, so from 1.25 it falls below 1.01 after about 2.4
            // seconds ((1.25 - 1.01) / 0.1); from then on isBG stays true.
            if (entityType.bgScale > 1.01f)
            {
                entityType.bgScale = entityType.bgScale - Time.deltaTime * 0.1f;

                entityType.bg.transform.localScale = new Vector3(entityType.bg.transform.localScale.x, entityType.bgScale, entityType.bg.transform.localScale.z);
            }
            else
            {
                entityType.isBG = true;
            }
            // The frame rises 27.5 units per second and stops on the first frame where its y is no
            // longer below endPoint's y.
            if (entityType.bg_frame.transform.position.y < entityType.endPoint.position.y)
            {
                entityType.bg_frame.transform.Translate(Vector3.up * Time.deltaTime * 27.5f);

            }
            else
            {
                entityType.isBg_Frame = true;
            }
            // Both motions must have finished. All three flags are cleared before the change so a
            // later intro does not see stale values.
            if (entityType.isBg_Frame == true && entityType.isBG == true && entityType.isClickStart == true)
            {
                Debug.Log("*************************");
                entityType.isBG = false;
                entityType.isBg_Frame = false;
                entityType.isClickStart = false;
                entityType.GetFSM().ChangeState(FightFactoryMgr_Fight_Animation.Instance());
            }
        }

        base.Execute(entityType);
    }

    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Shows the intro sprite and waits for it to disappear before the first round starts.
/// </summary>
public class FightFactoryMgr_Fight_Animation : State<FightFactoryMgr>
{
    static FightFactoryMgr_Fight_Animation m_instance;

    public static FightFactoryMgr_Fight_Animation Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Fight_Animation();
        }

        return m_instance;

    }
    //------------------------------------ENTER()


    public override void Enter(FightFactoryMgr entityType)
    {
        // The instance is kept in objSprite; FightFactoryMgr_Global destroys it on MSG_FIGHTEND.
        entityType.objSprite = (GameObject)GameObject.Instantiate(entityType.spritePrefab);

        PlaySounds.m_instance.PlayOther("before_fight");

        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {

        // Checked every frame. A UnityEngine.Object compares equal to null once it has been
        // destroyed, so this fires when the sprite is destroyed as well as when the field is
        // cleared.
        if (entityType.objSprite == null)
        {
            entityType.GetFSM().ChangeState(FightFactoryMgr_Fight_Start.Instance());
        }
        base.Execute(entityType);
    }

    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Start of each round, and the point where the fight ends when no rounds are left.
/// </summary>
public class FightFactoryMgr_Fight_Start : State<FightFactoryMgr>
{
    static FightFactoryMgr_Fight_Start m_instance;

    public static FightFactoryMgr_Fight_Start Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Fight_Start();
        }

        return m_instance;

    }
    //------------------------------------ENTER()
    public override void Enter(FightFactoryMgr entityType)
    {

        // m_queue is static and so shared by all FightFactoryMgr instances. Items are cast to
        // FightData, so any other object in the queue throws InvalidCastException.
        // GetCurrentFightData runs only after currentFightData is set, and an empty queue goes
        // straight to the result state.
        if (FightFactoryMgr.m_queue.Count > 0)
        {
            entityType.currentFightData = (FightData)FightFactoryMgr.m_queue.Dequeue();
			
            entityType.GetCurrentFightData();
            Debug.Log("这是每一回合的战斗开始");
            entityType.GetFSM().ChangeState(FightFactoryMgr_Fighting.Instance());
        }
        else
        {
            Debug.Log("本场战斗结束,切换到显示结果战报的阶段");
            entityType.GetFSM().ChangeState(FightFactoryMgr_Fight_End_Result.Instance());
        }

        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {
        base.Execute(entityType);
    }



    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }


}

/// <summary>
/// Plays one round as a series of stages; each stage waits for its reply messages before the next
/// one starts.
/// </summary>
public class FightFactoryMgr_Fighting : State<FightFactoryMgr>
{
    static FightFactoryMgr_Fighting m_instance;

    public static FightFactoryMgr_Fighting Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Fighting();
        }

        return m_instance;

    }
    //------------------------------------ENTER()
    public override void Enter(FightFactoryMgr entityType)
    {

        // Integer division drops the last two digits: skillid 305 gives 3, which marks the round
        // so FightFactoryMgr_Dot adds to roundCount; skillid 712 gives 7, which does not. Only ids
        // from 100 to 699 qualify.
        uint code_temp = entityType.currentFightData.fight.skillid / 100;
        if (code_temp == 1 || code_temp == 2 ||
           code_temp == 3 || code_temp == 4 || code_temp == 5 || code_temp == 6)
        {
            entityType.isAddRound = true;
        }

        string temp = "code_" + code_temp;
        Debug.Log("本回合战斗的技能数组的编号为 : " + temp);

        // ReturnSkillArray picks the stage array by that code, and ToNext(tempA) starts the first
        // stage; Execute advances through tempA from there.
        entityType.ReturnSkillArray(code_temp);
        entityType.ToNext(entityType.tempA);


        base.Enter(entityType);
    }
    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {
		// Checked every frame: a stage is done when the replies counted in messageNum equal
		// msgCountOnce. At code_index 9 the round's stages are over, so the index, msgCountOnce
		// and tempA are cleared and Dot runs; otherwise the next stage starts from tempA.
		// messageNum is reset in both branches.
		if (entityType.messageNum == entityType.msgCountOnce) {
			Debug.Log("接收的消息数量等于发送的消息数量");
			if (entityType.code_index == 9) {
				entityType.code_index = 0;
				entityType.msgCountOnce = 0;
				entityType.tempA = null;
				Debug.Log ("本回合战斗结束,进入本回合战斗的Dot阶段");
				entityType.GetFSM ().ChangeState (FightFactoryMgr_Dot.Instance ());
			} else {

				Debug.Log ("一回合中的9个阶段中的一个阶段战斗结束，继续弹栈数组至下一阶段");
				entityType.msgCountOnce = 0;
				entityType.ToNext (entityType.tempA);
			}
			entityType.messageNum = 0;
		}
        base.Execute(entityType);
    }

    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);

    }


}

/// <summary>
/// Sends the fight result on and leaves the machine in Idle.
/// </summary>
public class FightFactoryMgr_Fight_End_Result : State<FightFactoryMgr>
{
    static FightFactoryMgr_Fight_End_Result m_instance;

    public static FightFactoryMgr_Fight_End_Result Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Fight_End_Result();
        }

        return m_instance;

    }

    //------------------------------------ENTER()
    public override void Enter(FightFactoryMgr entityType)
    {


        // The payload depends on Zhengzhan.warType. More, and SeeGongLue with several battles,
        // send moreBytes with MSG_CREATEPARTICLESEND and BEHAVIOR_INITFIGHTMORESTARTANIMATION;
        // every other listed type sends sandResult with MSG_CREATEPARTICLESUCCESS and
        // BEHAVIOR_INITFIGHTSTARTANIMATION. A warType not listed sends nothing but still moves to
        // Idle.
        switch (Zhengzhan.warType)
        {
            case WarType.SeeGongLue:
                // For SeeGongLue, xiaoguankaType 0 picks the single-battle message and any other
                // value picks the multi-battle one.
                if (PublicBianLiang.xiaoguankaType == 0)
                {
                    Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&seegonglueSingle");

                    MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
                }
                else
                {
                    Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&seegonglueMore");

                    MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESEND, (int)Behavior.BEHAVIOR_INITFIGHTMORESTARTANIMATION, entityType, FightFactoryMgr.moreBytes);
                }
                break;
            case WarType.Single:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
                break;
            case WarType.More:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESEND, (int)Behavior.BEHAVIOR_INITFIGHTMORESTARTANIMATION, entityType, FightFactoryMgr.moreBytes);
                break;
            case WarType.Tiaozhan:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
                break;
            case WarType.SeeZhanBao:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
                break;
            case WarType.AttackUser:
				// AttackUser also sets TaskRemind.AttActorIsWin before it dispatches.
				TaskRemind.AttActorIsWin=true;
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
				break;
			case WarType.Email_See_ChiBiTeam:
				MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
                break;
            case WarType.Email_See_GongCheng:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_CREATEPARTICLESUCCESS, (int)Behavior.BEHAVIOR_INITFIGHTSTARTANIMATION, entityType, FightFactoryMgr.sandResult);
                break;
        }

        entityType.GetFSM().ChangeState(FightFactoryMgr_Idle.Instance());
        base.Enter(entityType);
    }

    //------------------------------------EXEC()
    public override void Execute(FightFactoryMgr entityType)
    {
        base.Execute(entityType);

    }



    //------------------------------------EXIT()
    public override void Exit(FightFactoryMgr entityType)
    {
        base.Exit(entityType);
    }


    //------------------------------------ON_MESSAGE()
    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }


}

/// <summary>
/// Resting state: every method only calls the base state, so the machine leaves Idle only when a
/// message handler such as FightFactoryMgr_Global changes state.
/// </summary>
public class FightFactoryMgr_Idle : State<FightFactoryMgr>
{
    static FightFactoryMgr_Idle m_instance;

    public static FightFactoryMgr_Idle Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Idle();
        }

        return m_instance;

    }


    public override void Enter(FightFactoryMgr entityType)
    {

        base.Enter(entityType);
    }




    public override void Execute(FightFactoryMgr entityType)
    {

        base.Execute(entityType);
    }


    public override void Exit(FightFactoryMgr entityType)
    {

        base.Exit(entityType);
    }


    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {



        return base.OnMessage(entityType, telegram);
    }


}

/// <summary>
/// End-of-round phase: plays passive-skill and buffer animations, waits until each one has reported
/// back, updates the round counter and returns to FightFactoryMgr_Fight_Start.
/// </summary>
public class FightFactoryMgr_Dot : State<FightFactoryMgr>
{
    static FightFactoryMgr_Dot m_instance;

    public static FightFactoryMgr_Dot Instance()
    {

        if (m_instance == null)
        {
            m_instance = new FightFactoryMgr_Dot();
        }
        return m_instance;
    }

    //. -----------------------------------Enter()------------------------


    public override void Enter(FightFactoryMgr entityType)
    {

        // When there are no passive skills and no buffers, the state moves on straight away. That
        // means the round-count increase for such rounds is done here instead of in Execute.
        if (entityType.currentFightData.fight.psvcount == 0 && entityType.currentFightData.fight.bufcount == 0)
        {
            Debug.Log("无dot阶段的buffer及psvskill , 继续下一回合的战斗");
            if (entityType.isAddRound == true)
            {
                entityType.isAddRound = false;
                entityType.roundCount++;
                entityType.roundCountText.Text = "" + entityType.roundCount;
            }
            entityType.GetFSM().ChangeState(FightFactoryMgr_Fight_Start.Instance());
        }
        else
        {
            Debug.Log("有dot阶段的buffer或psvskill , 播放对应的动画");
            // Counts how many of this round's passive skills have SkillType 5 in DT_SkllDtl. Only
            // that type is requested from PsvSkillMgr (the payload 5), and psv_buf_sum becomes the
            // number of passive-skill replies Execute expects.
            if (entityType.currentFightData.fight.psvcount != 0)
            {
                int i = entityType.currentFightData.fight.psvcount;
                int[] _tempPsvid = new int[i];
                for (int j = 0; j < _tempPsvid.Length; j++)
                {
                    _tempPsvid[j] = (int)entityType.currentFightData.psvSkill[j].passiveid;
                }
                for (int j = 0; j < _tempPsvid.Length; j++)
                {
                    // skillType keeps the SkillType of the last row read; a SkillId with no row
                    // leaves it at 0, so that skill is not counted.
                    SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _tempPsvid[j] + "'");
                    int skillType = 0;
                    while (reader.Read())
                    {
                        skillType = reader.GetInt32(reader.GetOrdinal("SkillType"));
                    }
                    if (skillType == 5)
                    {
                        entityType.psv_buf_sum++;
                    }
                }
                // When no passive skill is type 5 nothing is sent. If bufcount is also 0, Execute
                // then sees 0 == 0 + 0 and moves on in its first frame.
                if (entityType.psv_buf_sum != 0)
                {
                    Debug.Log("向psvskillmgr状态机发送播放psvskill动画的消息请求");
                    MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_PSVSKILLRECEIVED, (int)Behavior.BEHAVIOR_PSVSKILLBUFFERSEND, entityType, 5);

                }

            }
            // Each buffer is expected to report once, since bufcount is part of the total Execute
            // waits for.
            if (entityType.currentFightData.fight.bufcount != 0)
            {
                Debug.Log("向buffermgr状态机发送播放buffer动画的消息请求");
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)Msg.MSG_BUFFERRECEIVED, (int)Behavior.BEHAVIOR_BUFFERSEND, entityType, null);
            }
        }

        Debug.Log("******************entityType.psv_buf_sum+ entityType.currentFightData.fight.bufcount : " + entityType.psv_buf_sum + entityType.currentFightData.fight.bufcount);



        base.Enter(entityType);
    }

    //---------------------------------------------Execute()-----------------------------------

    public override void Execute(FightFactoryMgr entityType)
    {
        // Waits until otherMessageNum reaches psv_buf_sum + bufcount; for example, two type-5
        // passive skills and three buffers need five MSG_FIGHTOTHERRECEIVED messages. Both
        // counters are reset so they do not carry over into the next round.
        if (entityType.otherMessageNum == entityType.psv_buf_sum + entityType.currentFightData.fight.bufcount)
        {

            entityType.otherMessageNum = 0;
            entityType.psv_buf_sum = 0;

            Debug.Log("dot阶段的动画播放完成，继续下一回合的战斗");
            // roundCount moves only for rounds that FightFactoryMgr_Fighting marked through
            // isAddRound, and the flag is cleared so each round adds at most one.
            if (entityType.isAddRound == true)
            {
                Debug.Log("如果此回合的技能为（续航），则回合数加 1 。。。。。");
                entityType.isAddRound = false;
                entityType.roundCount++;
                entityType.roundCountText.Text = "" + entityType.roundCount;
            }
            entityType.GetFSM().ChangeState(FightFactoryMgr_Fight_Start.Instance());


        }
        base.Execute(entityType);
    }

    //---------------------------------------Exit--------------------------------

    public override void Exit(FightFactoryMgr entityType)
    {

        base.Exit(entityType);
    }


    public override bool OnMessage(FightFactoryMgr entityType, Telegram telegram)
    {

        return base.OnMessage(entityType, telegram);
    }
}
