/*
 * Shows the battle presentation on the fighters: effect sprite animations, floating result text,
 * skill names, HP/MP bars, screen tinting and camera shake. Each fighter is found by a signed seat
 * value: positive seats index effects_rightAnim and negative seats index effects_leftAnim. Start
 * builds a StateMachine whose global state, EffectsMgr_Global, turns incoming telegrams into calls
 * to these methods using currentData. Update lets the current state poll the playing effect. A
 * finished step is reported through MessageToFightFactory, called here, by the global state, or by
 * EffectsMgr_Ing once an effect animation stops.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System;
using EasyMotion2D;

public class EffectsMgr : BaseGameEntity
{
	public MATCHINES_ID M_ID;

	//状态处理起
	private StateMachine<EffectsMgr> m_Statemachine;

    [HideInInspector]
    public SpriteAnimation[] effects_leftAnim;//己方演员
    
    /// <summary>
    /// Indexed by sit-1 for a positive seat, so seat 3 is slot 2; Start allocates five slots.
    /// </summary>
    [HideInInspector]
    public SpriteAnimation[] effects_rightAnim;//敌方演员

    [HideInInspector]
	public int index;//当前演员的下标。
    [HideInInspector]
	public int indexTarget;//目标的下标。

	/// <summary>
	/// Read by EffectsMgr_Global for the acting seat, skill id, hit count and the per-target
	/// hitSand entries.
	/// </summary>
	public FightData currentData;//用最简单的方式，获取效果的数据。
	[HideInInspector]
	public SpriteAnimation tempAnim;//当前的演员动画
	[HideInInspector]
	public SpriteAnimation tempTarget;//当前的演员目标的动画

    public SpriteAnimation effectPrefab;//需要实例化的效果精灵动画。

	[HideInInspector]
	public SpriteAnimation effectAnim;//正在播放的效果精灵动画。

    [HideInInspector]
	public SpriteAnimationClip effectClip;//正在播放的效果精灵动画。

    public GameObject hpObj;//血条的GameObject
    public GameObject mpObj;//蓝条的GameObject

	public SpriteText resultObj;//数值的SpriteText
	[HideInInspector]
	public UIProgressBar hpBar;//新创建的血条
	[HideInInspector]     
	public UIProgressBar mpBar;//新创建的蓝条７。

	public Material _tempMtl;  //临时存储材质球
	public Material _tempskillMtl;  //临时存储技能的材质球

    [HideInInspector]
	public float[] pointX = new float[]{-60,52 };
	[HideInInspector]
	public float[] pointY = new float[]{130,100,70 };

	//演员加载完成之后，初始化。
	private void Start ()
	{
        //初始化演员预设
		effects_leftAnim = new SpriteAnimation[5];
		// With five slots per side, seats run from 1 to 5 and -1 to -5.
		effects_rightAnim = new SpriteAnimation[5];

		//初始化状态机
		m_Statemachine = new StateMachine<EffectsMgr>(this);
		// The ID is set before RegisterEntity so the manager registers under M_ID.
		SetID((int)M_ID);
		m_Statemachine.SetGlobalStateState(EffectsMgr_Global.Instance());
		// Starts in Idle; the global state answers telegrams whatever the current state is.
		m_Statemachine.SetCurrentState(EffectsMgr_Idle.Instance());
		//注册自身，准备接受消息。
		EntityManager.Instance().RegisterEntity(this);
	}

	void Update ()
	{
		// Runs the current state's Execute each frame, which is how EffectsMgr_Ing notices an
		// effect has stopped.
		m_Statemachine.SMUpdate();

	}

	//获取演员的有限状态机
	public StateMachine<EffectsMgr> GetFSM()
	{
		return m_Statemachine;
	}
    
    //每个对象实例，处理响应的消息
    public override bool HandleMessage (Telegram telegram)
	{
		// HandleMessage forwards to the state machine, which is why the machine must exist before
		// registration in Start.
		return m_Statemachine.HandleMessage(telegram);
	}

    public void Play_Effect_Nirvana(int _actor_sit)
	{
        // The effect's completion is reported later by EffectsMgr_Ing, not here.
        PlayEffect(_actor_sit,"Other_Bishaji");
        PlaySounds.m_instance.PlayOther("bishaji_1");
	}

    public void Show_Behit_Effect(int _target_sit)
    {
        Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^");
        PlayEffect(_target_sit,"Other_Beigongji");
    }

    //抽出播放精灵预设。
    public void PlayEffect(int _actor_sit,string _tempStr)
    {
        // Example: seat 2 gives effects_rightAnim[1]; seat -4 gives effects_leftAnim[3].
        if(_actor_sit>0)
        {
            index = _actor_sit -1;
            tempAnim = effects_rightAnim[index];
        }
        else
        {
            index = -_actor_sit -1;
            tempAnim = effects_leftAnim[index];
        }

        // Spawned at the fighter's position and parented to it so it follows the fighter.
        effectAnim = (SpriteAnimation)GameObject.Instantiate(effectPrefab, tempAnim.transform.position, Quaternion.identity);
        effectAnim.transform.parent = tempAnim.transform;
        
        // 防止翻转设置无效
		if(tempAnim.transform.localScale.x < 0)
		{
			Vector3 v3 = effectAnim.transform.localScale;
			v3.x = -v3.x;
			effectAnim.transform.localScale = v3;
		}
        
        // The clip is attached by name, then played once, so isPlaying turns false at its end and
        // EffectsMgr_Ing can release it.
        ReleaseAnim.SetAnimClips(effectAnim,effectClip, _tempStr);
        effectAnim.Play(_tempStr);
        SpriteAnimationState _state = effectAnim[_tempStr];
        _state.wrapMode = WrapMode.Once;
    }

    //完成按照索引创建 血条和蓝条。
    public void Show_Hp_Mp(int _target_sit , int _hp, int _mp)
    {
        // With seat 0 neither branch runs and tempTarget keeps whatever the last seat lookup left
        // there.
        if(_target_sit>0)
        {
            index = _target_sit -1;
            tempTarget = effects_rightAnim[index];
        }
        else if(_target_sit < 0)
        {
            index = -_target_sit -1;
            tempTarget = effects_leftAnim[index];
        }

		//血条和蓝条修改
		ActorAttribute _s = tempTarget.GetComponent<ActorAttribute>();
		//血条
		_s.actorCurrentHp += _hp/1000;
		// HP changes by _hp/1000 with integer division, then is clamped to 0..actorHp; e.g.
		// actorCurrentHp 40, _hp -25000 gives 15, and _hp -50000 gives 0.
		if(_s.actorCurrentHp>_s.actorHp)
		{
			_s.actorCurrentHp = _s.actorHp;
		}
		if(_s.actorCurrentHp<=0)
		{
			_s.actorCurrentHp = 0;
		}
		Vector3 _tempPos = tempTarget.transform.position;
		// Bars are placed in world space above the fighter: HP at +143 on y, MP 13 lower at +130.
		_tempPos.y += 143;
		GameObject obj = (GameObject)Instantiate (hpObj, _tempPos, Quaternion.identity); 
		obj.transform.parent = tempTarget.transform;
		hpBar = obj.GetComponent<UIProgressBar>();
		hpBar.Value = 1;
		hpBar.Value = (float)_s.actorCurrentHp/(float)_s.actorHp;

		//蓝条
		_tempPos.y -= 13;
		obj = (GameObject)Instantiate (mpObj, _tempPos, Quaternion.identity); 
		obj.transform.parent = tempTarget.transform;
		mpBar = obj.GetComponent<UIProgressBar>();
		mpBar.Value = 1;
		// The MP bar only shows the current ratio; the _mp argument does not change
		// actorCurrentMp.
		mpBar.Value = (float)_s.actorCurrentMp/(float)_s.actorMp;
    }

    //显示演员施放的技能名称。
    public void Show_Skill_Name_And_Level(int _skills_id,int _actor_sit)
    {
        // The skill id is matched as a string against SkillId in DT_SkllDtl.
        SqliteDataReader _reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _skills_id + "'");
        string _skillName = string.Empty;
        // If several rows match, the last one read wins; if none match, the name stays empty.
        while(_reader.Read())
        {
            _skillName = _reader.GetString(_reader.GetOrdinal("SkillName"));
        }
        _reader.Close();
        
        Vector3 _temp = Vector3.zero;

        if(_actor_sit>0)
        {
            index = _actor_sit -1;
            tempAnim = effects_rightAnim[index];
        }
        else
        {
            index = -_actor_sit -1;
            tempAnim = effects_leftAnim[index];
        }
        // When the seat slot is empty nothing is shown and no ACTOR_END_ACTION is sent.
        if(tempAnim!=null)
        {
            _temp = tempAnim.transform.position;
            _temp.y +=59;
            _temp.z -= 100;

			SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
            Result _tempResult = _tempSpriteText.GetComponent<Result>();
            Color _color = Color.yellow;
            _tempResult.createSprite( _skillName,  _color );
			
			// This call is the reply for SHOW_SKILL_NAME; EffectsMgr_Global does not send one for
			// it.
			MessageToFightFactory(0.03f);
        }
    }
    //屏幕暂时黑掉
    public void Screen_Black()
    {
		// Tints both fight backgrounds black; Screen_White sets them back to white.
		View_Fight.m_instance.bg.Color = Color.black;
		View_Fight.m_instance.bg_frame.Color = Color.black;

    }
    
    //还原
    public void Screen_White()
    {
		View_Fight.m_instance.bg.Color = Color.white;
		View_Fight.m_instance.bg_frame.Color = Color.white;
    }
    
    //显示时－－－－－－－－－－－－震动的摄像机。
    public void Screen_Shock()
    {
		//震动摄像机
		ShakeScreen.shakeCamera();
		// This call is the reply for SCREEN_TO_SHOCK, sent after a 0.05 delay.
		MessageToFightFactory(0.05f);
    }

	//回调发送消息的方法。
	public void MessageToFightFactory(float _yanshiTime)
	{
		// Sends GameFightMessage.ACTOR_END_ACTION from this entity's ID to the EFFECTS machine id,
		// with _yanshiTime passed as the dispatch delay.
		MessageDispatcher.Instance().DispatchMessage(_yanshiTime, 
		                                             this.ID(),
		                                             (int)GameFightFactory.MATCHINES_ID.EFFECTS,
		                                             (int)GameFightMessage.ACTOR_END_ACTION,
		                                             this,
		                                             null,
		                                             null
		                                             );
		Debug.Log("effect精灵动画播放完成，向fight factory发送消息");
	}

	//显示战斗结果
	public void Show_Result(int _result , int _target_sit)
	{
		// Seat 0 leaves the position at the world origin.
		Vector3 _tempPos = Vector3.zero;
		if(_target_sit>0)
		{
			index = _target_sit - 1;
			tempTarget = effects_rightAnim[index];
			_tempPos = tempTarget.transform.position;
		}
		else if(_target_sit <0)
		{
			index = -_target_sit -1;
			tempTarget = effects_leftAnim[index];
			_tempPos = tempTarget.transform.position;
		}
		_tempPos.z -= 100;

		int _gewei = 0;
		int _shiwei = 0;
		int _baiwei = 0;

		// The last three decimal digits of the absolute value are flags; e.g. -12001 gives _gewei
		// 1, _shiwei 0, _baiwei 0, and 110 gives _gewei 0, _shiwei 1, _baiwei 1.
		if(_result>0)
		{
			_gewei = _result %10/1;
			_shiwei = _result %100/10;
			_baiwei = _result %1000/100;
		}
		else
		{
			_gewei = (-_result) %10/1;
			_shiwei = (-_result) %100/10;
			_baiwei = (-_result) %1000/100;
		}

		//0  吸收伤害
		if(_result==0) //吸收伤害
		{
			// Zero means absorbed damage and shows only that yellow text.
			Vector3 _temp = _tempPos;
			int _num = 0;
			_num = UnityEngine.Random.Range(0,2);
			int _num2 = 0;
			_num2 = UnityEngine.Random.Range(0,3);
			_temp.x += pointX[_num];
			_temp.y += pointY[_num2];

			SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
			Result _tempResult = _tempSpriteText.GetComponent<Result>();
			Color _color = Color.yellow;
			_tempResult.createSprite("吸收伤害", _color );
		}
		else if(_result == 999)
		{
			//999  击晕
		}
		else  //－－－－－－剩余的四种数据
		{
			// At 1000 or more the value carries an amount in thousands, shown after any miss or
			// dodge text.
			if(Mathf.Abs(_result) >= 1000)
			{
				//百位    1
				if(_baiwei==1)//未击中
				{
					Vector3 _temp = _tempPos;
					int _num = 0;
					_num = UnityEngine.Random.Range(0,2);
					int _num2 = 0;
					_num2 = UnityEngine.Random.Range(0,3);
					_temp.x += pointX[_num];
					_temp.y += pointY[_num2];

					SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
					Result _tempResult = _tempSpriteText.GetComponent<Result>();
					Color _color = Color.yellow;
					_tempResult.createSprite("未命中", _color );
				}
				//十位    1
				if(_shiwei == 1)//闪避
				{		
					Vector3 _temp = _tempPos;
					int _num = 0;
					_num = UnityEngine.Random.Range(0,2);
					int _num2 = 0;
					_num2 = UnityEngine.Random.Range(0,3);
					_temp.x += pointX[_num];
					_temp.y += pointY[_num2];

					SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
					Result _tempResult = _tempSpriteText.GetComponent<Result>();
					Color _color = Color.white;
					_tempResult.createSprite("闪避", _color );
				}
				//个位    1
				if(_gewei == 1)
				{	
					Vector3 _temp = _tempPos;
					int _num = 0;
					_num = UnityEngine.Random.Range(0,2);
					int _num2 = 0;
					_num2 = UnityEngine.Random.Range(0,3);
					_temp.x += pointX[_num];
					_temp.y += pointY[_num2];

					SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
					Result _tempResult = _tempSpriteText.GetComponent<Result>();
					Color _color = Color.red;
					//特效矫正
					_tempResult.resultText.SetCharacterSize(30);
					// Negative amounts stay red and positive ones turn green; the ones flag only
					// changes the text size to 30.
					if(_result>0)
					{
						_color = Color.green;
					}
					// Example: -12001 shows "-12" in red.
					_tempResult.createSprite(""+_result/1000, _color );
				}
				else
				{				
					// Example: 5000 shows "5" in green at the prefab's own text size.
					Vector3 _temp = _tempPos;
					int _num = 0;
					_num = UnityEngine.Random.Range(0,2);
					int _num2 = 0;
					_num2 = UnityEngine.Random.Range(0,3);


					_temp.x += pointX[_num];
					_temp.y += pointY[_num2];

					SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
					Result _tempResult = _tempSpriteText.GetComponent<Result>();
					Color _color = Color.red;

					if(_result>0)
					{
						_color = Color.green;
					}
					_tempResult.createSprite(""+_result/1000, _color );
				}
			}
			else
			{
				//百位    1
				if(_baiwei==1)//未击中
				{
					// Below 1000 no number is shown; e.g. 100 shows only the miss text and 110
					// shows both miss and dodge.
					Vector3 _temp = _tempPos;
					int _num = 0;
					_num = UnityEngine.Random.Range(0,2);
					int _num2 = 0;
					_num2 = UnityEngine.Random.Range(0,3);
					_temp.x += pointX[_num];
					_temp.y += pointY[_num2];

					SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
					Result _tempResult = _tempSpriteText.GetComponent<Result>();
					Color _color = Color.yellow;
					_tempResult.createSprite("未命中", _color );
				}
				//十位    1
				if(_shiwei == 1)//闪避
				{		
					Vector3 _temp = _tempPos;
					int _num = 0;
					_num = UnityEngine.Random.Range(0,2);
					int _num2 = 0;
					_num2 = UnityEngine.Random.Range(0,3);

					_temp.x += pointX[_num];
					_temp.y += pointY[_num2];

					SpriteText _tempSpriteText = (SpriteText)GameObject.Instantiate(resultObj, _temp, Quaternion.identity);
					Result _tempResult = _tempSpriteText.GetComponent<Result>();
					Color _color = Color.white;
					_tempResult.createSprite("闪避", _color );
				}
			}
		}
	}
}
