/*
 * Plays buff effect animations over actors. BufferMgr_Global resolves the animation ids and calls
 * PlayBuffer, which attaches one effect instance to each listed seat. Seats use the same mapping
 * as ActorsMgr: positive seats index buffer_rightAnim and negative ones buffer_leftAnim at
 * |seat|-1. Telegrams reach the state machine through HandleMessage once Start has registered the
 * entity under the BUFFER id.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using EasyMotion2D;
public class BufferMgr : BaseGameEntity
{
    StateMachine<BufferMgr> m_StateMachine;
    public FightData currentData;
    [HideInInspector]
    public SpriteAnimation[] buffer_leftAnim;
    [HideInInspector]
    public SpriteAnimation[] buffer_rightAnim;
    public SpriteAnimation bufferPrefab;
    [HideInInspector]
    public SpriteAnimation[] bufferAnims;
    public SpriteAnimationClip[] bufferClips;
    [HideInInspector]
    public int[] bufferids;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public int bufferNumber;
    [HideInInspector]
    public bool isFlag;   //--标识Buffer骨骼动画播放完成之后通信是否完成
    
	// Use this for initialization
	void Start () {
        // Five slots per side, null until filled; valid seats are 1..5 and -1..-5.
        buffer_leftAnim = new SpriteAnimation[5];
        buffer_rightAnim = new SpriteAnimation[5];
        m_StateMachine = new StateMachine<BufferMgr>(this);
        SetID((int)MATCHINES_ID.BUFFER);
        m_StateMachine.SetGlobalStateState(BufferMgr_Global.Instance());
        m_StateMachine.SetCurrentState(BufferMgr_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
	}
    // Update is called once per frame
    void Update()
    {
        m_StateMachine.SMUpdate();
    }
    public StateMachine<BufferMgr> GetFSM()
    {
        return m_StateMachine;
    }
    public override bool HandleMessage(Telegram telegram)
    {
        return m_StateMachine.HandleMessage(telegram);
    }
    
    //播放Buffer动画(增益(2005 正 2002n) 减益(2005 2001n-2)负 2003n-4)
    public void PlayBuffer(int[] _who, int[] _buffer_id)
    {
        // Effect instances are sized by _who, while ids and clips are sized by _buffer_id. The
        // loop indexes both by i, so _buffer_id needs at least as many entries as _who.
        bufferAnims = new SpriteAnimation[_who.Length];
        bufferClips = new SpriteAnimationClip[_buffer_id.Length];
        bufferids = _buffer_id;
        Vector3 tempTrans = Vector3.zero;
        SpriteAnimation target = null;
        SpriteAnimationState state = null;

        for (int i = 0; i < _who.Length; i++)
        {
            if (_who[i] > 0)
            {
                index = _who[i] - 1;
                target = buffer_rightAnim[index];
            }
            else if (_who[i] < 0)
            {
                index = -_who[i] - 1;
                target = buffer_leftAnim[index];
            }

            tempTrans = target.transform.position;
            bufferAnims[i] = (SpriteAnimation)GameObject.Instantiate(bufferPrefab, tempTrans, Quaternion.identity);
            SpriteAnimation temp_Ani = bufferAnims[i];
            // Parenting keeps the effect on the actor while the actor moves.
            temp_Ani.transform.parent = target.transform;
            // Effects on left-side seats are mirrored on x.
            if (_who[i] < 0)
            {
                Vector3 temp = temp_Ani.transform.localScale;
                temp.x = -temp.x;
                temp_Ani.transform.localScale = temp;
            }
            Debug.Log("***********************************");
            Debug.Log("&&&&&&&&%%%%%%%%%%%%%%%%&&&&&&&&&&&       bufferids[i]  : " + bufferids[i]);
            // The clip, the played name and the sound are all keyed by the buffer id as text, so
            // id 5 uses the name "5".
            ReleaseAnim.SetAnimClips(bufferAnims[i], bufferClips[i], "" + bufferids[i]);
            Debug.Log("**********&&&&&&&&&&&");
            bufferAnims[i].Play("" + bufferids[i]);
            state = bufferAnims[i]["" + bufferids[i]];
            // Once lets the effect end after a single pass.
            state.wrapMode = WrapMode.Once;
            PlaySounds.m_instance.PlaySkillSound("" + bufferids[i]);
        }
    }
}
