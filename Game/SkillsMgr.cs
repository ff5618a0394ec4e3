/*
 * Drives the battle skill effect: a state machine on this entity moves between an idle, a global
 * and an in-progress state, and Play_SkillsAnim spawns and places one effect animation per skill.
 * The global state reacts to the run-skill message by picking a target seat and calling
 * Play_SkillsAnim, then switching to SkillsMgr_Ing. That state moves looping effects toward
 * tempSkillPosition, releases the animation once it stops playing and messages the fight factory.
 * Fields such as skillAnim, tempSkillPosition and isSkillMove are shared between this class and
 * those states, so Play_SkillsAnim must set them before SkillsMgr_Ing runs.
 */
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;
using System.Data;

public class SkillsMgr : BaseGameEntity {
    /// <summary>
    /// Created in Start; Update, GetFSM and HandleMessage all dereference it, so none of them can
    /// run before Start.
    /// </summary>
    private StateMachine<SkillsMgr> m_StateMachine;
    public FightData currentData;
    /// <summary>
    /// Seat slots for each side, allocated with length 5 in Start. A seat number s from 1 to 5 maps
    /// to index s-1 (right side) and -s to index s-1 (left side); anything outside ±1..±5 throws
    /// IndexOutOfRangeException.
    /// </summary>
    [HideInInspector]
    public SpriteAnimation[] skills_leftAnim;

    [HideInInspector]
    public SpriteAnimation[] skills_rightAnim;

    /// <summary>
    /// Array index from the last Play_SkillsAnim call; a seat of 0 leaves it and tempAnim unchanged
    /// from the previous call.
    /// </summary>
    [HideInInspector]
    public int index;

    [HideInInspector]
    public int indexTarget;

    [HideInInspector]
    public SpriteAnimation tempAnim;

    [HideInInspector]
    public SpriteAnimation tempTarget;

    /// <summary>
    /// Template cloned once per played skill; each clone is released by SkillsMgr_Ing after it
    /// stops playing.
    /// </summary>
    public SpriteAnimation skillPrefab;
    [HideInInspector]
    public SpriteAnimation skillAnim;

    [HideInInspector]
    public SpriteAnimationClip skillClip;

    /// <summary>
    /// End point for moving effects and the spawn point for stationary ones; SkillsMgr_Ing reads it
    /// every frame while isSkillMove is true.
    /// </summary>
    [HideInInspector]
    public Vector3 tempSkillPosition;

    public Transform leftPoint;
    public Transform rightPoint;
    public Transform centerPoint;
    public Transform skillsParent;
	/// <summary>
	/// Set only by the two looping (moving) cases and cleared by SkillsMgr_Ing once the effect is
	/// within 0.2 units of tempSkillPosition.
	/// </summary>
	[HideInInspector]
	public bool isSkillMove;

    private Vector3 targetDir;
    private float angle;
    /// <summary>
    /// Reference axis for the rotation angle; it points right, so effects are assumed to face +x
    /// before rotation.
    /// </summary>
    private Vector3 forward = Vector3.right;

    /// <summary>
    /// Allocates the seat arrays empty, so their slots must be assigned before any skill plays. The
    /// global state is set before the current state, and the entity registers itself last so that
    /// messages only reach it once the machine exists.
    /// </summary>
    void Start() {
        skills_leftAnim = new SpriteAnimation[5];
        skills_rightAnim = new SpriteAnimation[5];
        tempSkillPosition = Vector3.zero;

        //设置功态机对象与状态
        m_StateMachine = new StateMachine<SkillsMgr>(this);
        //设置实体id
        this.SetID(2002);
        //设置全局状态
        m_StateMachine.SetGlobalStateState(SkillsMgr_Global.Instance());
        //设置当前状态
        m_StateMachine.SetCurrentState(SkillsMgr_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);
    }

    /// <summary>
    /// Each frame runs the current state's Execute; this is what advances SkillsMgr_Ing's movement
    /// and release logic.
    /// </summary>
    void Update() {
        m_StateMachine.SMUpdate();
    }

    public StateMachine<SkillsMgr> GetFSM() {
        return m_StateMachine;
    }

    ///<summary>
    ///定时器回调
    ///</summary>
    public override bool HandleMessage(Telegram telegram) {
        // Messages are routed through the state machine, so the active and global states decide
        // the response.
        return m_StateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 播放技能动画
    /// </summary> 
    /// <param name="_skills_id">Skills_id编号</param>
    /// <param name="_actor_sit">角色方位</param>
    /// <param name="_target_sit">目标方位</param>
    public void Play_SkillsAnim(int _skills_id, int _actor_sit, int _target_sit)
    {
        //技能移动位置(技能图片所应该出现的位置)
        int skillMove = 0;
        //技能表现(动画编号)
        int skillActionId = 0;
        // Without a matching row, skillMove and skillActionId stay 0, so the effect goes to the
        // target position and plays the clip named "0".
        string skillAction = string.Empty;

        // If several rows match, the loop keeps the values from the last row read.
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _skills_id + "'");
        while (reader.Read())
        {
            //获取技能移动位置
            skillMove = reader.GetInt32(reader.GetOrdinal("SkillMove"));
            //获取技能表现(动画编号)
            skillActionId = reader.GetInt32(reader.GetOrdinal("SkillAction"));
        }
        // Clip names are the action number as text; for example action 12 gives "12", which is
        // also passed to the sound player.
        skillAction = string.Empty + skillActionId;
        Debug.Log("++++++++技能 : " + _skills_id);
        Debug.Log("++++++++技能的播放位置 : " + skillMove);
        Debug.Log("++++++++技能本地动画编号 : " + skillAction);

        //克隆出预置体
        skillAnim = (SpriteAnimation)Instantiate(skillPrefab);
        //设置技能动画对象的父节点
        skillAnim.transform.parent = skillsParent;

        // A positive actor seat is on the right: its slot comes from skills_rightAnim and the
        // clone's x scale is negated to mirror it. For example, seat 3 gives index 2.
        SpriteAnimationState state;
        ///设置角色 , 技能挂点动画的播放位置 和 方向
        if (_actor_sit > 0)
        {
            index = _actor_sit - 1;
            tempAnim = skills_rightAnim[index];

            //局部坐标缩放右边
           Vector3 scale =  skillAnim.transform.localScale;
           scale.x = -scale.x;
           skillAnim.transform.localScale = scale;

        }
        else if (_actor_sit < 0)
        {
            // A negative seat is on the left, for example -2 gives index 1, and the effect keeps
            // its unmirrored scale.
            index = (-_actor_sit) - 1;
            tempAnim = skills_leftAnim[index];
        }

        ///设置目标方位
        if (_target_sit > 0)
        {
            // The target slot is chosen by the same sign rule; it is only needed by the cases that
            // read tempTarget.
            indexTarget = _target_sit - 1;
            tempTarget = skills_rightAnim[indexTarget];
        }
        else if (_target_sit < 0)
        {
            indexTarget = (-_target_sit) - 1;
            tempTarget = skills_leftAnim[indexTarget];
        }
        //设置角色当前法力值
        ActorAttribute actorAttr = tempAnim.GetComponent<ActorAttribute>();
        // Clamps the actor's current MP to its maximum: for example usermp 120 with actorMp 100
        // stores 100, while usermp 80 stores 80.
        if (currentData.fight.usermp > actorAttr.actorMp)
        {
            actorAttr.actorCurrentMp = actorAttr.actorMp;
        }
        else
        {
            actorAttr.actorCurrentMp = currentData.fight.usermp;
        }
        //设置技能表现播放的方式
        switch (skillMove)
        {
            // Case 0 plays the effect once, placed on the target's position.
            case (int)SKILL_POSITION.POSITION_ZERO: //0 : 受击的玩家
                tempSkillPosition = tempTarget.transform.position;
                skillAnim.transform.position = tempSkillPosition;
                ReleaseAnim.SetAnimClips(skillAnim, skillClip, skillAction);
                skillAnim.Play(skillAction);
                state = skillAnim[skillAction];
                state.wrapMode = WrapMode.Once;
                break;
            // Case 1 starts at the actor and travels to the target; looping keeps the clip running
            // until SkillsMgr_Ing stops it on arrival.
            case (int)SKILL_POSITION.POSITION_ONE: //1 : 攻击玩家到目标
                skillAnim.transform.position = tempAnim.transform.position;
                tempSkillPosition = tempTarget.transform.position;
                // The direction is flipped so that it always has a non-negative x. As a result,
                // Vector3.Angle against +x stays between 0 and 90, and the sign of the rotation is
                // chosen below from the relative positions.
                targetDir = tempSkillPosition.x > tempAnim.transform.position.x ? tempSkillPosition - tempAnim.transform.position : tempAnim.transform.position - tempSkillPosition;
                // Example: actor at (0,0) and target at (100,-100) give targetDir (100,-100) and
                // an angle of 45. The actor is above and to the left, so the clone rotates by -45
                // about z and points down-right. Equal y or equal x values skip the rotation.
                angle = Vector3.Angle(targetDir, forward);
                //上方
                if (tempAnim.transform.position.y > tempSkillPosition.y)
                {
                    //顺时针
                    if (tempAnim.transform.position.x > tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, angle));
                    }
                    //逆时针
                    else if (tempAnim.transform.position.x < tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, -angle));
                    }

                }
                //下方
                else if (tempAnim.transform.position.y < tempSkillPosition.y)
                {
                    //逆时针
                    if (tempAnim.transform.position.x > tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, -angle));
                    }
                    //顺时针
                    else if (tempAnim.transform.position.x < tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, angle));
                    }

                }
                ReleaseAnim.SetAnimClips(skillAnim, skillClip, skillAction);
                skillAnim.Play(skillAction);
                state = skillAnim[skillAction];
                state.wrapMode = WrapMode.Loop;
                // Tells SkillsMgr_Ing to move the clone toward tempSkillPosition.
                isSkillMove = true;

                break;
            // Case 2 plays once at the fixed point over the target's side; a target seat of 0
            // leaves tempSkillPosition from an earlier call.
            case (int)SKILL_POSITION.POSITION_TWO: //2:在受击玩家头上
                //右
                if (_target_sit > 0)
                {
                    tempSkillPosition = rightPoint.transform.position;
                }
                //左
                else if (_target_sit < 0)
                {
                    tempSkillPosition = leftPoint.transform.position;
                }
                skillAnim.transform.position = tempSkillPosition;
                ReleaseAnim.SetAnimClips(skillAnim, skillClip, skillAction);
                //播放角色身上技能挂点动画
                skillAnim.Play(skillAction);
                state = skillAnim[skillAction];
                state.wrapMode = WrapMode.Once;
                break;
            // Case 3 flies from the actor toward the fixed point on the opposite side: a left
            // actor (negative seat) aims at rightPoint, a right actor at leftPoint. The rotation
            // follows the same rule as case 1.
            case (int)SKILL_POSITION.POSITION_THREE: //3:从玩家方到目标方
                if (_actor_sit < 0)
                {
                    tempSkillPosition = rightPoint.transform.position;
                }
                else if (_actor_sit > 0)
                {
                    tempSkillPosition = leftPoint.transform.position;
                }
                skillAnim.transform.position = tempAnim.transform.position;
                targetDir = tempSkillPosition.x > tempAnim.transform.position.x ? tempSkillPosition - tempAnim.transform.position : tempAnim.transform.position - tempSkillPosition;
                angle = Vector3.Angle(targetDir, forward);
                //上方
                if (tempAnim.transform.position.y > tempSkillPosition.y)
                {
                    //顺时针
                    if (tempAnim.transform.position.x > tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, angle));
                    }
                    //逆时针
                    else if (tempAnim.transform.position.x < tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, -angle));
                    }
                }
                //下方
                else if (tempAnim.transform.position.y < tempSkillPosition.y)
                {
                    //逆时针
                    if (tempAnim.transform.position.x > tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, -angle));
                    }
                    //顺时针
                    else if (tempAnim.transform.position.x < tempSkillPosition.x)
                    {
                        skillAnim.transform.Rotate(new Vector3(0, 0, angle));
                    }
                }
                ReleaseAnim.SetAnimClips(skillAnim, skillClip, skillAction);
                skillAnim.Play(skillAction);
                state = skillAnim[skillAction];
                state.wrapMode = WrapMode.Loop;
                isSkillMove = true;
                break;
            // Case 4 plays once at the center point. A skillMove value with no case plays no clip,
            // so SkillsMgr_Ing will find it not playing.
            case (int)SKILL_POSITION.POSITION_FOUR: //4 : 技能在人物中心
                tempSkillPosition = centerPoint.transform.position;
                skillAnim.transform.position = tempSkillPosition;
                ReleaseAnim.SetAnimClips(skillAnim, skillClip, skillAction);
                skillAnim.Play(skillAction);
                state = skillAnim[skillAction];
                state.wrapMode = WrapMode.Once;
                break;
        }
        // Sound and the end-animation message are sent for every skillMove value, including ones
        // no case handled.
        PlaySounds.m_instance.PlaySkillSound(skillAction);
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), (int)MESSAGE_TYPE.MSG_PALYER_END_AMIN, (int)MESSAGE_TYPE.MSG_RETURN_PLAYER_IDLE, this, 4,null);

        Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
    }

    /// <summary>
    /// 发送消息给战斗工厂
    /// </summary>
    ///<param name="_yanshiTime">延时时间</param>
    public void MessageToFightFactory(float _yanshiTime)
    {
        // Lets the caller delay the notice: SkillsMgr_Ing uses a tiny delay after release, and the
        // global state uses one second when a skill has no animation.
        MessageDispatcher.Instance().DispatchMessage(_yanshiTime, this.ID(), (int)MESSAGE_TYPE.MSG_FIGHT_END, (int)MESSAGE_TYPE.MSG_RETUR_PLAYERS_STATUS, this, null, null);
        Debug.Log("skill精灵动画播放完成，向fight factory发送消息");
    }
}
