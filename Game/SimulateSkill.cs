/*
 * Plays a skill animation and its sound at the position of one monster or actor, chosen by a
 * signed target index, when the global state receives message 119. The SimulateSkill entity, ID
 * 2011, builds its state machine in Start, registers itself and ticks the machine each frame.
 * Telegrams go through HandleMessage into the machine. The global state unpacks the skill id and
 * target, calls PlaySkill, then dispatches message 504 with a two second delay. Both state classes
 * are lazily created singletons that every SimulateSkill shares.
 */
using UnityEngine;
using EasyMotion2D;
public class SimulateSkill : BaseGameEntity
{
    private StateMachine<SimulateSkill> m_pStateMachine;

    public SpriteAnimation[] actors;
    public SpriteAnimation[] monster;
    /// <summary>
    /// This is set in Awake, so other scripts can reach it before any Start runs; a later
    /// SimulateSkill overwrites it.
    /// </summary>
    public static SimulateSkill mInstance;
    public SpriteAnimation saPrefab;
    [HideInInspector]
    public SpriteAnimation _tempAnim;
//===================================================
    void Awake()
    {
        mInstance = this;
    }
    // Use this for initialization
    void Start()
    {
        m_pStateMachine = new StateMachine<SimulateSkill>(this);

        SetID(2011);

        m_pStateMachine.SetGlobalStateState(SimulateSkill_Global.Instance());
        m_pStateMachine.SetCurrentState(SimulateSkill_Idle.Instance());


        EntityManager.Instance().RegisterEntity(this);
    }

    // Update is called once per frame
    void Update()
    {
        m_pStateMachine.SMUpdate();
    }

    public StateMachine<SimulateSkill> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
//----------------------------------------
    public void PlaySkill( int _skillId , int _target )
    {
        // The sign of _target picks the list. A positive value counts into monster from 1 and a
        // negative value counts into actors from -1, so 3 uses monster[2] and -1 uses actors[0].
        // With 0 no instance is created and the rest works on whatever _tempAnim already holds.
        var srcPos = Vector3.zero;
        if( _target > 0 )
        {
            int targetId = _target - 1;
            SpriteAnimation actor = monster[targetId];
            srcPos = actor.transform.position;

            _tempAnim = (SpriteAnimation)Instantiate(saPrefab, srcPos, Quaternion.identity);
        }
        else if( _target < 0 )
        {
            int targetId = -_target - 1;
            SpriteAnimation actor = actors[targetId];
            srcPos = actor.transform.position;

            _tempAnim = (SpriteAnimation)Instantiate(saPrefab, srcPos, Quaternion.identity);

            // Negating the renderer's x scale mirrors the clone horizontally, which happens only
            // for effects placed on actors.
            var target = _tempAnim.GetComponent<EasyMotion2D.SpriteRenderer>();
            var scale = target.localScale;
            scale.x = -scale.x;
            target.localScale = scale;
        }

        SpriteAnimationClip clip = null;
        // The skill id as text is the name used for the clip, the animation state and the sound,
        // so all three lookups depend on that one string.
        ReleaseAnim.SetAnimClips(_tempAnim, clip, "" + _skillId);

        _tempAnim.Play("" + _skillId);
        SpriteAnimationState state = _tempAnim["" + _skillId];
        state.wrapMode = WrapMode.Once;

        SimulateAudio.m_instance.PlaySkillSound("" + _skillId);
    }
}
//-----------------------------------------------------------------------------------------------
//-----------------------------------------------------------------------------------------------
//-----------------------------------------------------------------------------------------------
public class SimulateSkill_Global : State<SimulateSkill>
{
    private static SimulateSkill_Global m_instance;

    public SimulateSkill_Global()
    {

    }

    public static SimulateSkill_Global Instance()
    {
        // The instance is created on first use and then reused for every SimulateSkill, so it must
        // keep no per-entity data.
        if (m_instance == null)
            m_instance = new SimulateSkill_Global();

        return m_instance;
    }

    public override void Enter(SimulateSkill entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(SimulateSkill entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(SimulateSkill entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(SimulateSkill entityType, Telegram telegram)
    {
        switch (telegram.Msg)
        {
            case 119:
                {
                    // The payload must be an int array holding the skill id first and the signed
                    // target second; anything else fails at the cast or the index.
                    int[] param = (int[])telegram._BehaObj;
                    int skillId = param[0];
                    int target = param[1];
                    //---------------------------------------
                    entityType.PlaySkill(skillId, target);

                    // The two second delay is fixed and does not depend on how long the clip runs.
                    MessageDispatcher.Instance().DispatchMessage(
                        2.0f,
                        -1,
                        2009,
                        504,
                        entityType,
                        null,
                        null
                    );
                }
                // Returning true marks 119 as handled; every other message falls through to the
                // base state's OnMessage.
                return true;
        }

        return base.OnMessage(entityType, telegram);
    }
}
//------------------------------------------------
//------------------------------------------------
public class SimulateSkill_Idle : State<SimulateSkill>
{
    private static SimulateSkill_Idle m_instance;

    public SimulateSkill_Idle()
    {

    }

    public static SimulateSkill_Idle Instance()
    {
        if (m_instance == null)
            m_instance = new SimulateSkill_Idle();

        return m_instance;
    }

    public override void Enter(SimulateSkill entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(SimulateSkill entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(SimulateSkill entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(SimulateSkill entityType, Telegram telegram)
    {
        // Idle adds no handling of its own, so every message goes to the base State
        // implementation.
        return base.OnMessage(entityType, telegram);
    }
}
