/*
 * Plays passive-skill animations over fighters during a round, driven by its own state machine.
 * PsvSkillMgr_Global receives the play request, picks the clip ids and seats, and calls
 * PlayPsvSkill. It then switches to PsvSkillMgr_ZhuTiao or PsvSkillMgr_Ing, which poll
 * psvskillAnims each frame, count finished clips in psvNumber and return to PsvSkillMgr_Idle.
 */
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;

public class PsvSkillMgr : BaseGameEntity
{

	StateMachine<PsvSkillMgr> m_StateMachine;
    //所有的动画对象
    [HideInInspector]
    public SpriteAnimation[] psvskill_leftAnim;
    [HideInInspector]
    public SpriteAnimation[] psvskill_rightAnim;

    //动画组件prefab
    public SpriteAnimation psvskillPrefab;


    //当前战斗的所有数据
    public FightData currentData;

    //把要释放的全部技能动画
    [HideInInspector]
    public SpriteAnimation[] psvskillAnims;

    //要释放的技能编号
    [HideInInspector]
    public int[] psvskillids;

    //动画剪辑
    public SpriteAnimationClip[] psvskillClips;
    
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int psvNumber;
    [HideInInspector]
    public bool isFlag;
    [HideInInspector]
    public bool isZhutiaoFlag;
	void Start()
    {
        // Five anchors per side: a seat value n uses index |n| - 1, so seats run 1 to 5 on the
        // right and -1 to -5 on the left.
        psvskill_leftAnim = new SpriteAnimation[5];
        psvskill_rightAnim = new SpriteAnimation[5];
	
		m_StateMachine=new StateMachine<PsvSkillMgr>(this);
        // The ID equals MSG_PSVSKILLRECEIVED, the receiver FightFactoryMgr_Dot addresses, so Start
        // must have run and registered this entity before such a request is dispatched.
        this.SetID((int)Msg.MSG_PSVSKILLRECEIVED);
		m_StateMachine.SetGlobalStateState(PsvSkillMgr_Global.Instance());
		m_StateMachine.SetCurrentState(PsvSkillMgr_Idle.Instance());
		
        EntityManager.Instance().RegisterEntity(this);
    }

    void Update()
    {
        m_StateMachine.SMUpdate();

    }
	public StateMachine<PsvSkillMgr> GetFSM()
	{
		return m_StateMachine;
	}
	//--------------------------------------- HandleMessage -------------------------------------
	//
	//  routes any messages appropriately
	//-----------------------------------------------------------------------------------

	public override bool HandleMessage(Telegram telegram)
	{
		return m_StateMachine.HandleMessage(telegram);
	}


    /// <summary>
    /// _who and _psvskill_id are parallel arrays. A positive seat uses the right anchor and a
    /// negative seat the left one, mirrored on x; for example, -2 places the animation on
    /// psvskill_leftAnim[1] with a flipped x scale. Each animation is parented to its anchor, plays
    /// its clip once and plays the matching sound.
    /// </summary>
    public void PlayPsvSkill(int[] _who, int[] _psvskill_id)
    {
        psvskillAnims = new SpriteAnimation[_who.Length];
        psvskillClips = new SpriteAnimationClip[_psvskill_id.Length];
        psvskillids = _psvskill_id;
        
        Vector3 _scr = Vector3.zero;
        SpriteAnimation _obj = null;
        SpriteAnimationState f = null;
        Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^_who.length ; " + _who.Length);
        for (int k = 0; k < _who.Length; k++)
        {
            if (_who[k] > 0)
            {
                index = _who[k] - 1;
                _obj = psvskill_rightAnim[index];
            }
            else if (_who[k] < 0)
            {
                index = -_who[k] - 1;
                _obj = psvskill_leftAnim[index];
            }

            _scr = _obj.transform.position;

            psvskillAnims[k] = (SpriteAnimation)GameObject.Instantiate(psvskillPrefab, _scr, Quaternion.identity);
            SpriteAnimation bbb = psvskillAnims[k];
            bbb.transform.parent = _obj.transform;

            if (_who[k] < 0)
            {
                Vector3 o = bbb.transform.localScale;
                o.x = -o.x;
                bbb.transform.localScale = o;
            }

            // The clip and its state are named by the skill id as a decimal string, which is also
            // the name passed to Play and to the indexer below.
            ReleaseAnim.SetAnimClips(psvskillAnims[k], psvskillClips[k], "" + psvskillids[k]);//给动画组件设置剪辑
            psvskillAnims[k].Play("" + psvskillids[k]);
            Debug.Log("********************psvskillids : " + psvskillids[k]);
            f = psvskillAnims[k]["" + psvskillids[k]];
            f.wrapMode = WrapMode.Once;
			PlaySounds.m_instance.PlaySkillSound("" + psvskillids[k]);
        }
    }


}
