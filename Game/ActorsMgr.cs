/*
 * Drives the battle sprites for up to five actors per side. Each action method turns a signed seat
 * number into a SpriteAnimation slot and plays a clip named from that actor's ActorAttribute type
 * and JB value plus a suffix. It stores the chosen sprite and name in shared fields such as
 * tempAnim and tempName. ActorsMgr_Global turns incoming telegrams into these calls. ActorsMgr_Ing
 * then reads tempAnim, tempName, the positions and the depth fields to move the sprite and report
 * back. Reports go to the fight factory entity through MessageToFightFactory.
 */
using UnityEngine;
using EasyMotion2D;

public class ActorsMgr : BaseGameEntity
{
    public MATCHINES_ID M_ID;
    /// <summary>
    /// Created in Start; Update and HandleMessage both use it, so they depend on Start having run
    /// first.
    /// </summary>
    StateMachine<ActorsMgr> m_StateMachine;
    public FightData currentData;
    [HideInInspector]
    public SpriteAnimation[] actors_leftAnim;
    [HideInInspector]
    public SpriteAnimation[] actors_rightAnim;
    [HideInInspector]
    public string tempName = string.Empty;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int indexTarget;
    [HideInInspector]
    public SpriteAnimation tempAnim;
    [HideInInspector]
    public SpriteAnimation tempTarget;
    [HideInInspector]
    public ActorAttribute tempAttribute;
    [HideInInspector]
    public Vector3 startPosition = Vector3.zero;
    [HideInInspector]
    public Vector3 endPosition = Vector3.zero;
    [HideInInspector]
    public SpriteAnimationState state;
    [HideInInspector]
    public SpriteAnimation[] target;                        //   目标集合(可能为多个目标)
    [HideInInspector]
    public int number;                                      //表示执行了被攻击动画的数量
	[HideInInspector]
	public bool isMoveSelf;
	[HideInInspector]
	public bool isMoveTarget;

    /// <summary>
    /// Cloned once per hit target in Being_Attacked to show the hit effect at that target.
    /// </summary>
    public SpriteAnimation behitPrefab;
    [HideInInspector]
    public SpriteAnimation[] behitAnims;
    [HideInInspector]
    public SpriteAnimationClip behitClip;
    /// <summary>
    /// Render depths of the mover and its target, recorded by Move_To_Target. Move_To_Self and
    /// ActorsMgr_Ing read them again to restore layering after the return trip.
    /// </summary>
    [HideInInspector]
    public int startDepth;
    [HideInInspector]
    public int endDepth;
	// Use this for initialization
	void Start () {
        // Seat slots start null. Index k holds the sprite for seat k+1 on the right or -(k+1) on
        // the left, so valid seats are 1..5 and -1..-5.
        actors_leftAnim = new SpriteAnimation[5];
        actors_rightAnim = new SpriteAnimation[5];
        m_StateMachine = new StateMachine<ActorsMgr>(this);
        // The ID comes from the inspector value M_ID, so each ActorsMgr in the scene needs the id
        // that senders address.
        SetID((int)M_ID);   //设置Id
        m_StateMachine.SetGlobalStateState(ActorsMgr_Global.Instance());
        m_StateMachine.SetCurrentState(ActorsMgr_Idle.Instance());
        // Registration lets MessageDispatcher deliver telegrams sent to this ID to HandleMessage.
        EntityManager.Instance().RegisterEntity(this);
	}

    // Update is called once per frame
    void Update()
    {
        // Drives the state machine each frame; ActorsMgr_Ing relies on this to advance movement
        // and to notice finished clips.
        m_StateMachine.SMUpdate();
    }
    public StateMachine<ActorsMgr> GetFSM()
    {
        return m_StateMachine;
    }
    public override bool HandleMessage(Telegram telegram)
    {
        return m_StateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 拆分代码
    /// </summary>
    /// <param name="_actor_sit"></param>
    /// <param name="_animName"></param>
    void PanDuan(int _actor_sit, string _animName)
    {
        // Seat 3 gives index 2 in actors_rightAnim; seat -2 gives index 1 in actors_leftAnim.
        if (_actor_sit > 0)
        {
            index = _actor_sit - 1;
            tempAnim = actors_rightAnim[index];
        }
        else
        {
            index = -_actor_sit - 1;
            tempAnim = actors_leftAnim[index];
        }
        tempAttribute = tempAnim.GetComponent<ActorAttribute>();
        // Clip names are type, then JB number, then suffix: actorType Human with actorTypeJB 120
        // gives Human120_stay for the idle suffix.
        tempName = tempAttribute.actorType + tempAttribute.actorTypeJB;
        tempAnim.Play(tempName + _animName);
        SpriteAnimationState state = tempAnim[tempName + _animName];
        // Once makes the clip stop at its end, so ActorsMgr_Ing sees isPlaying turn false and
        // reports back.
        state.wrapMode = WrapMode.Once;
    }
    //待机状态
    public void Idle(int _actor_sit)
    {
        PanDuan(_actor_sit, "_stay");
    }

    //跑动状态开始
    public void Move_Start(int _actor_sit)
    {
        Debug.Log("Move_Start");
        PanDuan(_actor_sit, "_move1");
        PlaySounds.m_instance.PlayOther("move_1");//角色起跳移动的音效
    }
    //跑向目标
	public void Move_To_Target(int _actor_sit,int _target_sit)
	{
		if (_actor_sit > 0)
		{
			index = _actor_sit - 1;
			tempAnim = actors_rightAnim[index];
			// startPosition is kept so that Move_To_Self can walk the sprite back to this spot
			// later.
			startPosition = tempAnim.transform.position;
		}
		else
		{
			index = -_actor_sit - 1;
			tempAnim = actors_leftAnim[index];
			startPosition = tempAnim.transform.position;
		}
		tempAttribute = tempAnim.GetComponent<ActorAttribute>();
		tempName = tempAttribute.actorType + tempAttribute.actorTypeJB;
		tempAnim.Play(tempName + "_move2");
		state = tempAnim[tempName + "_move2"];
        // Loop keeps isPlaying true for the whole run, so ActorsMgr_Ing moves the sprite instead
        // of treating the clip as finished.
        state.wrapMode = WrapMode.Loop;

		if (_target_sit > 0)
		{
			indexTarget = _target_sit - 1;
			tempTarget = actors_rightAnim[indexTarget];
			endPosition = tempTarget.transform.position;
			// The mover stops 100 units short on its own side of the target: a right-side target
			// is approached at x-100, a left-side one at x+100.
			endPosition.x = tempTarget.transform.position.x - 100;
		}
		else
		{
			indexTarget = -_target_sit - 1;
			tempTarget = actors_leftAnim[indexTarget];
			endPosition = tempTarget.transform.position;
			endPosition.x = tempTarget.transform.position.x + 100;
		}
        EasyMotion2D.SpriteRenderer bBdepth = null;
        bBdepth = tempAnim.GetComponent<EasyMotion2D.SpriteRenderer>();
        startDepth = bBdepth.depth;

        EasyMotion2D.SpriteRenderer aBdepth = null;
        aBdepth = tempTarget.GetComponent<EasyMotion2D.SpriteRenderer>();
        endDepth = aBdepth.depth;
        // When startDepth is below endDepth, the mover takes endDepth for the trip; otherwise its
        // depth stays, and ActorsMgr_Ing sets endDepth on arrival.
        if (startDepth > endDepth)
        {
        }
        else if (startDepth < endDepth)
        {
            bBdepth.depth = endDepth;
        }


		// Set last, so ActorsMgr_Ing starts moving only after tempAnim and endPosition are ready.
		isMoveTarget = true;
		PlaySounds.m_instance.PlayOther("move_2");//角色移动中的音效
	}
	//跑动状态结束
	public void Move_To_Self(int _actor_sit)
	{
		if (_actor_sit > 0)
		{
			index = _actor_sit - 1;
			tempAnim = actors_rightAnim[index];
		}
		else
		{
			index = -_actor_sit - 1;
			tempAnim = actors_leftAnim[index];
		}
		// Flips the sprite on x to face home; ActorsMgr_Ing flips it back on arrival.
		Vector3 scaletemp = tempAnim.transform.localScale;
		scaletemp.x = -scaletemp.x;
		tempAnim.transform.localScale = scaletemp;
		tempAttribute = tempAnim.GetComponent<ActorAttribute>();
		tempName = tempAttribute.actorType + tempAttribute.actorTypeJB;
		tempAnim.Play(tempName + "_move2");
		state = tempAnim[tempName + "_move2"];
        state.wrapMode = WrapMode.Loop;

        EasyMotion2D.SpriteRenderer b = null;
        b = tempAnim.GetComponent<EasyMotion2D.SpriteRenderer>();
        // Uses the startDepth and endDepth left by the preceding Move_To_Target. A higher start
        // depth is restored now; a lower one is restored when ActorsMgr_Ing sees the sprite
        // arrive.
        if (startDepth > endDepth)
        {
            b.depth = startDepth;
        }
        else if (startDepth < endDepth)
        {
        }

		isMoveSelf = true;
		PlaySounds.m_instance.PlayOther("move_2");//角色移动中的音效
	}
    //释放魔法状态
	public void Release_Magic(int _actor_sit)
	{
		PanDuan(_actor_sit, "_cast");
	}
    //攻击状态
    public void Attack(int _actor_sit)
    {
        PanDuan(_actor_sit, "_attack");
    }
    /// <summary>
    /// 被攻击状态
    /// </summary>
    /// <param name="_target_sit">攻击目标集合</param>
    public void Being_Attacked(int[] _target_sit)
    {
        // Both arrays are rebuilt on each call, one slot per target seat.
        target = new SpriteAnimation[_target_sit.Length];
        behitAnims = new SpriteAnimation[_target_sit.Length];
        for (int i = 0; i < _target_sit.Length; i++)
        {
            if (_target_sit[i] > 0)
            {
                index = _target_sit[i] - 1;
                target[i] = (SpriteAnimation)actors_rightAnim[index];
            }
            else
            {
                index = -_target_sit[i] - 1;
                target[i] = (SpriteAnimation)actors_leftAnim[index];
            }
            SpriteAnimation tempTarget = target[i];
            // Each hit effect is a new instance placed at its target's position.
            behitAnims[i] = (SpriteAnimation)Instantiate(behitPrefab, tempTarget.transform.position, Quaternion.identity);
            // A target with negative x scale faces the other way, so its effect is mirrored to
            // match.
            if (tempTarget.transform.localScale.x < 0)
            {
                Vector3 temp = behitAnims[i].transform.localScale;
                temp.x = -temp.x;
                behitAnims[i].transform.localScale = temp;
            }
            ReleaseAnim.SetAnimClips(behitAnims[i], behitClip, "Other_Beigongji");
            behitAnims[i].Play("Other_Beigongji");
            SpriteAnimationState state = behitAnims[i]["Other_Beigongji"];
            state.wrapMode = WrapMode.Once;
            ActorAttribute attribute = target[i].GetComponent<ActorAttribute>();
                // The target's behit clip plays with its default wrap mode; tempAnim is not
                // changed here.
                target[i].Play(attribute.actorType + attribute.actorTypeJB + "_behit");
        }
    }
    /// <summary>
    /// 复活：目标血量不小于0时恢复待机动画
    /// </summary>
    /// <param name="_target_sit"></param>
    public void FuHuo(int[] _target_sit)
    {
        // This local array shadows the target field, so FuHuo leaves that field untouched.
        SpriteAnimation[] target = new SpriteAnimation[_target_sit.Length];      //   目标集合(可能为多个目标)
        int index_B = 0;
        for (int i = 0; i < _target_sit.Length; i++)
        {
            if (_target_sit[i] > 0)
            {
                index_B = _target_sit[i] - 1;
                target[i] = (SpriteAnimation)actors_rightAnim[index_B];
            }
            else
            {
                index_B = -_target_sit[i] - 1;
                target[i] = (SpriteAnimation)actors_leftAnim[index_B];
            }

            ActorAttribute attribute = target[i].GetComponent<ActorAttribute>();
            int tempData = attribute.actorCurrentHp;
            // Actors with current HP of zero or more return to the stay clip; negative HP leaves
            // the current clip playing.
            if (tempData >= 0)
            {
                target[i].Play(attribute.actorType + attribute.actorTypeJB + "_stay");
            }
        }
    }
    //角色消失
    public void Disappear(int _actor_sit)
    {
        if (_actor_sit > 0)
        {
            index = _actor_sit - 1;
            tempAnim = actors_rightAnim[index];
        }
        else
        {
            index = -_actor_sit - 1;
            tempAnim = actors_leftAnim[index];
        }
        // Hides the whole sprite object; Appear reactivates the same slot.
        tempAnim.gameObject.active = false;
        PlaySounds.m_instance.PlayOther("disappear_1");//对目标消失时的音效
        // Nothing waits for a clip here, so the report goes out after a tiny delay instead of
        // through ActorsMgr_Ing.
        MessageToFightFactory(0.0001f);
    }
    //角色出现
    public void Appear(int _actor_sit)
    {
        if (_actor_sit > 0)
        {
            index = _actor_sit - 1;
            tempAnim = actors_rightAnim[index];
        }
        else
        {
            index = -_actor_sit - 1;
            tempAnim = actors_leftAnim[index];
        }
        tempAnim.gameObject.active = true;
        MessageToFightFactory(0.0001f);
    }

    //发送信息给FightFactory状态机
    public void MessageToFightFactory(float _yanshiTime)
    {
        // Sends FIGHT_FACTORY_NEXT from this entity's ID to the FIGHT_FACTORY entity after
        // _yanshiTime, passing this manager and two nulls along.
        MessageDispatcher.Instance().DispatchMessage(_yanshiTime, ID(), (int)MATCHINES_ID.FIGHT_FACTORY, EMSGTYPE.FIGHT_FACTORY_NEXT, this, null, null);
    }
}
