/*
 * Turns fight data bytes gathered in the static dataBuffer into on-screen actors and a static
 * queue of per-action FightData records, then plays actions by sending timed messages to other
 * entities. Unity calls Awake, Start and Update: Start builds the state machine, registers the
 * entity and empties the shared buffers, and Update ticks the machine each frame. The asset bundle
 * must be loaded before parsing, because CreateActors takes prefabs from it; Readfightdata unloads
 * the bundle image when it finishes. Each spawned actor goes into the seat arrays of eight manager
 * components, and GetCurrentFightData hands the current record to the same eight. ReturnSkillArray
 * chooses a skill's action table, and each ToNext call dispatches one row of that table.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using EasyMotion2D;

/// <summary>
/// Derives from BaseGameEntity so it can be registered with EntityManager and receive telegrams
/// through HandleMessage.
/// </summary>
public class FightFactoryMgr : BaseGameEntity
{
    /// <summary>
    /// Disabled and hidden at the end of Readfightdata, after all records are queued and the bundle
    /// image is unloaded.
    /// </summary>
    public UIButton _taskButton;
    public JinGongLue _JinGongLue;

    /// <summary>
    /// Cache of actor prefabs keyed by asset name such as "Warrior3". CreateActors fills it so each
    /// type and tier pair is loaded from the asset bundle only once. Being a non-generic Hashtable,
    /// its values are cast back to GameObject when read.
    /// </summary>
    public Hashtable _animTable;

    /// <summary>
    /// Sprite 预置体
    /// </summary>
    public GameObject spritePrefab;

    /// <summary>
    /// Sprite 实例
    /// </summary>
    [HideInInspector]
    public GameObject objSprite;

    /// <summary>
    /// 背景图
    /// </summary>
    public SimpleSprite bg;
    /// <summary>
    /// 背景图缩放值
    /// </summary>
    [HideInInspector]
    public float bgScale;
    /// <summary>
    /// 背景图是否开始计算
    /// </summary>
    [HideInInspector]
    public bool bgContrl;
    /// <summary>
    /// 背景图
    /// </summary>
    public SimpleSprite bg_frame;


    [HideInInspector]
    public bool isBG;
    [HideInInspector]
    public bool isBg_Frame;
    [HideInInspector]
    public bool isClickStart;

    /// <summary>
    /// Both static flags are reset to false in Start, so each new instance begins with neither set.
    /// </summary>
    public static bool IsLookFightInfo;

    /// <summary>
    /// 根据聊天内容与战斗回放灯出发动画触发问题，触发回放战斗事件
    /// </summary>
    public static bool IsFightRePlay;

    /// <summary>
    /// 战场的起始点，居中
    /// </summary>
    public Transform startPoint;
    /// <summary>
    /// 战场的终结点，居中
    /// </summary>
    public Transform endPoint;

    /// <summary>
    /// Holds the current and global states; Update ticks it every frame and HandleMessage forwards
    /// every incoming telegram to it.
    /// </summary>
    private StateMachine<FightFactoryMgr> m_StateMachine;

    /// <summary>
    /// 外部调用管理类中方法，模拟手机发送发送消息
    /// </summary>
    public static FightFactoryMgr m_instance;
    //----------------------------------------------------------------------------------------

    private SpriteAnimation[] leftAnim = new SpriteAnimation[5];
    /// <summary>
    /// One slot per seat index 0 to 4 on each side. CreateActors stores each spawned animation at
    /// the index derived from the raw seat value.
    /// </summary>
    private SpriteAnimation[] rightAnim = new SpriteAnimation[5];
    /// <summary>
    /// 初始化战斗数据，在解析静态数据时用
    /// </summary>
    public FightData initFightData;
    /// <summary>
    /// 动态数据，在对战过程中用
    /// </summary>
    public FightData currentFightData;
    /// <summary>
    /// 用队列来存放即将用到的战斗数据
    /// </summary>
    public static Queue m_queue;

    /// <summary>
    /// 存放战斗数据，战斗回放功能
    /// </summary>
    public static ArrayList dataBuffer;

    /// <summary>
    /// 战斗回放，记录是否中间插入了结果包
    /// </summary>
    public static SANDRESULT sandResult;

    public static byte[] moreBytes;
    //----------------------------------------------------------------------------------------
    public ActorsMgr actors_Self_Mgr;
    /// <summary>
    /// The eight managers below get the same actor instances from CreateActors and the same
    /// FightData reference from GetCurrentFightData, so a manager added here must also be wired
    /// into both methods.
    /// </summary>
    public ActorsMgr actors_Target_Mgr;
    public EffectsMgr effects_One_Mgr;
    public EffectsMgr effects_Two_Mgr;
    public EffectsMgr effects_Three_Mgr;
    public SkillsMgr skillsMgr;
    public PsvSkillMgr psvskillMgr;
    public BufferMgr bufferMgr;

    /// <summary>
    /// Spawn anchors indexed by seat index: CreateActors reads leftPoints[-sit - 1] and
    /// rightPoints[sit - 1]. Each index must fit both this array and the five-slot leftAnim and
    /// rightAnim arrays.
    /// </summary>
    public Transform[] leftPoints;
    public Transform[] rightPoints;
    //------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// 技能表格数组
    /// </summary>
    public int[,] tempA;
    /// <summary>
    /// 根据节点数量发送消息 控制子弹点1 子弹碰撞 控制子弹点2 子弹碰撞后效果 伤害值跳出 三个人的hp 动画
    /// </summary>
    [HideInInspector]
    public int messageNum = 0;
    /// <summary>
    /// 表格技能数组code_Id,记录播放动作的索引,默认为第0个 表格技能数组的第一行
    /// </summary>
    [HideInInspector]
    public int code_index = 0;

    /// <summary>
    /// Scratch values for ToNext: _id is the receiving entity chosen by the column, _sendMes the
    /// message chosen by the cell value.
    /// </summary>
    private int _id;
    private int _sendMes;

    /// <summary>
    /// Running count of messages ToNext has dispatched; ToNext only adds to it, and InitZhandou
    /// resets it to 0.
    /// </summary>
    [HideInInspector]
    public int msgCountOnce = 0;
    /// <summary>
    /// 根据演员数量决定要传的人物演员的角色坐标
    /// </summary>
    public Transform actorParent;
    //------------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// 新建伤害个数
    /// </summary>
    [HideInInspector]
    public int otherMessageNum = 0;
    [HideInInspector]
    public int psv_buf_sum = 0;

    //--------------------------------------------------------------------------------------------------
    /// <summary>
    /// 战斗回合
    /// </summary>
    public SpriteText roundCountText;
    /// <summary>
    /// InitZhandou sets it to 1 and shows it in roundCountText.
    /// </summary>
    [HideInInspector]
    public int roundCount = 0;
    /// <summary>
    /// 是否战斗次数会回合累加
    /// </summary>
    [HideInInspector]
    public bool isAddRound;
    [HideInInspector]
    public int replayMusicIndex;

    /// <summary>
    /// 加载远程AssetBundle
    /// </summary>
    public BundleLoader assetBundleLoader;

    public bool _isMoreResult;

    /// <summary>
    /// AssetBundl中的资源文件名
    /// </summary>
    [HideInInspector]
    public string assetName;
    [HideInInspector]
    public string assetPath;

    /// <summary>
    /// Passed together with the bundle location to BundleLoader.initFightCacheOrDownlod by both
    /// loading coroutines.
    /// </summary>
    [HideInInspector]
    public int version = 2;

    /// <summary>
    /// Static toggle flipped by every move cell (value 3) in ToNext, so consecutive moves alternate
    /// between message 3 and message 4. InitZhandou does not reset it, so the alternation carries
    /// over between fights and between instances.
    /// </summary>
    public static bool isboolmove;

    private void Awake()
    {
        // Set in Awake, which Unity runs before any Start, so other components can already reach
        // this manager through m_instance during their own Start.
        m_instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The prefab cache, bundle loader and state machine are created here rather than at
        // declaration, so every Start begins with an empty cache.
        _animTable = new Hashtable();
        assetBundleLoader = new BundleLoader();
        m_StateMachine = new StateMachine<FightFactoryMgr>(this);
        // The ID is set before RegisterEntity so the manager is registered under it. Both states
        // are set before registration so the machine is already configured when messages start
        // arriving.
        base.SetID(2006);
        m_StateMachine.SetGlobalStateState(FightFactoryMgr_Global.Instance());
        m_StateMachine.SetCurrentState(FightFactoryMgr_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        // The static byte buffer and record queue are replaced with empty ones, discarding
        // anything an earlier instance left in them.
        dataBuffer = new ArrayList();
        m_queue = new Queue();
        
        IsLookFightInfo = false;
        IsFightRePlay = false;
    }

    // Update is called once per frame
    void Update()
    {
        // All per-frame behaviour lives in the state objects; this only ticks the machine.
        m_StateMachine.SMUpdate();
    }

    /// <summary>
    /// Exposes the machine so callers can switch states, as loadAssetBundle does with ChangeState.
    /// </summary>
    public StateMachine<FightFactoryMgr> GetFSM()
    {
        return m_StateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        // Telegrams are not handled here; they go to the state machine, whose result is returned
        // as whether the message was handled.
        return m_StateMachine.HandleMessage(telegram);
    }

    //-----------------------------------------------------------------------------------------------------------------
    /// <summary>
    /// 初始化战斗信息
    /// </summary>
    public void InitZhandou()
    {
        // Resets the per-fight counters and the action-table row before playback. roundCount
        // starts at 1, not 0, and is written to the round label at once.
        messageNum = 0;
        code_index = 0;
        msgCountOnce = 0;
        otherMessageNum = 0;
        psv_buf_sum = 0;
        roundCount = 1;
        roundCountText.Text = string.Empty + roundCount;
    }

    /// <summary>
    /// 先读取人物数据，再在SetData中读取战斗数据并解析 1.填充管理对象 2.填充DataEntity对象 3.向队列中压入DataEntity对象
    /// </summary>
    public void ReadFightData()
    {
        // Starts the parser by name as a coroutine, so this call returns at once and parsing
        // finishes in a later frame. The asset bundle must already be loaded because CreateActors
        // loads prefabs from it.
        StartCoroutine("Readfightdata");
    }

    /// <summary>
    /// 解析数据--01文件路径利用二进制 ；02 写入二进制； 03 读取二进制 04 写入队列 05 出队列 06 数据实体 07 数据使用
    /// </summary>
    IEnumerator Readfightdata()
    {
        // Sums the chunk lengths, then copies every chunk of dataBuffer in order into one
        // contiguous array, so a record split across two chunks parses as if it arrived whole. For
        // example, chunks of 100 and 60 bytes give a 160-byte _Data, with the second chunk
        // starting at offset 100.
        int maxCount = 0;

        foreach (byte[] bytes in dataBuffer)
        {
            maxCount += bytes.Length;
        }

        byte[] _Data = new byte[maxCount];

        int copyLength = 0;

        foreach (byte[] bytes in dataBuffer)
        {
            System.Array.Copy(bytes, 0, _Data, copyLength, bytes.Length);
            copyLength += bytes.Length;
        }

        //读取战斗角色个数

        byte actorLength = maxCount > 0 ? _Data[0] : (byte)0;
        // Byte 0 holds the actor count. An empty buffer yields 0 actors and skips the record loop
        // below, so nothing is created or queued.
        Debug.Log("读取人物长度(场景中有多少个人物实体)___________________________________________________0");
        Debug.Log("演员长度 :" + actorLength);
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
        //------------------------------------------------------------------------------------------------------------------         

        Debug.Log("读取演员数据___________________________________________________________________________1");
        // Marshal.SizeOf gives the struct's unmanaged size as laid out by its marshalling
        // attributes, which is the number of bytes each actor record takes in the stream.
        int playerInfoLength = Marshal.SizeOf(typeof(PLAYERINFO));
        Debug.Log("PLAYERINFO结构体长度 : " + playerInfoLength);
        // Actor records follow the count byte back to back; with 3 actors the first fight record
        // starts at 1 + 3 × playerInfoLength.
        int playerPtr = 1;
        for (int i = 0; i < actorLength; i++)
        {
            // A record that would run past the end of the data stops actor creation early. Fight
            // records are then read from wherever playerPtr stopped.
            if ((long)playerPtr + playerInfoLength > maxCount)
            {
                break;
            }
            byte[] playerData = new byte[playerInfoLength];
            System.Array.Copy(_Data, playerPtr, playerData, 0, playerData.Length);
            // Each record is copied into its own array because BytesToStruct takes a buffer that
            // holds exactly one struct.
            PLAYERINFO pInfo = (PLAYERINFO)GameTools.BytesToStruct(playerData, typeof(PLAYERINFO));
            //  静态数据

            string str_name = GameTools.CstringZero(Encoding.Unicode.GetString(pInfo.szPlayerName));

            Debug.Log(">>>>>>>>" + i);
            Debug.Log("角色的名字为 : " + str_name);
            Debug.Log("角色的座位	: " + pInfo.sit);
            Debug.Log("角色的等级 : " + pInfo.userlv);
            Debug.Log("角色的类型 : " + pInfo.usertype);

            for (int j = 0; j < pInfo.skillid.Length; j++)
            {
                Debug.Log("技能数组的各技能id : " + pInfo.skillid[j]);
            }

            Debug.Log("用户标示ID : " + pInfo.id);
            Debug.Log("用户currentMP : " + pInfo.MP);
            Debug.Log("用户currentHP : " + pInfo.HP);
            Debug.Log("物品等级" + pInfo.itmlv);
            Debug.Log("MaxMp : " + pInfo.MaxMp);
            Debug.Log("MaxHp  : " + pInfo.MaxHp);

            // Actors are spawned while parsing, so the prefab lookup happens here and relies on
            // the bundle loaded before this coroutine started.
            CreateActors(str_name, pInfo.sit, pInfo.userlv, pInfo.usertype, pInfo.id, pInfo.MP, pInfo.HP, pInfo.itmlv, pInfo.MaxMp, pInfo.MaxHp);

            playerPtr += playerInfoLength;
        }
        // Ipr is the offset of the next fight record. It stays 0 only before the first pass, which
        // is why the first pass starts at playerPtr instead.
        int Ipr = 0;
        // Each pass reads one variable-length record in a fixed order: a FIGHT header, then
        // bufcount BUFFSAND entries, numcount HITSAND entries and psvcount PSVSKILL entries. The
        // loop ends when the data is used up or a section would not fit.
        while (Ipr < maxCount)
        {
            Debug.Log("数据总长度 : " + maxCount);
            //创建战斗数据

            initFightData = new FightData();
            // A fresh FightData and FIGHT are built on every pass, because the previous record has
            // already been enqueued and must not be overwritten.
            initFightData.fight = new FIGHT();
            int fightPtr = 0;
            Debug.Log("读取Fight__________________________________________________________________________2");
            if (Ipr > 0)
            {
                fightPtr = Ipr;
            }
            else
            {
                fightPtr = playerPtr;
            }

            Debug.Log(">>>>>>>>this byte is : " + fightPtr);
            int fightLength = Marshal.SizeOf(typeof(FIGHT));
            // The (long) casts keep the sum from overflowing int before the comparison. A header
            // that does not fit ends parsing, and that trailing partial record is never queued.
            if ((long)fightPtr + fightLength > maxCount)
            {
                break;
            }
            byte[] fightData = new byte[fightLength];
            System.Array.Copy(_Data, fightPtr, fightData, 0, fightData.Length);
            FIGHT fight = (FIGHT)GameTools.BytesToStruct(fightData, typeof(FIGHT));

            Debug.Log("施法者座位 : " + fight.sit);
            // Only the header fields assigned in this block are carried over from the parsed FIGHT
            // into the record.
            initFightData.fight.sit = fight.sit;
            Debug.Log("被动技能触发的数量数量 : " + fight.psvcount);
            initFightData.fight.psvcount = fight.psvcount;
            Debug.Log("buffer数量 : " + fight.bufcount);
            initFightData.fight.bufcount = fight.bufcount;
            Debug.Log("伤害数量 : " + fight.numcount);
            initFightData.fight.numcount = fight.numcount;
            Debug.Log("技能ID : " + fight.skillid);
            initFightData.fight.skillid = fight.skillid;
            Debug.Log("魔法消耗 : " + fight.usermp);
            initFightData.fight.usermp = fight.usermp;

            Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
            fightPtr += fightLength;
            //------------------------------------------------------------------------------------------------------------------

            Debug.Log("读取Buffer____________________________________________________________________________3");
            int bufferPtr = fightPtr;

            Debug.Log(">>>>>>>>this byte is : " + bufferPtr);
            int bufferCount = fight.bufcount;
            int bufferLength = Marshal.SizeOf(typeof(BUFFSAND));
            // A negative count, or a section longer than the remaining data, ends parsing before
            // this record is queued. With bufferLength L, bufcount 4 needs 4 × L bytes from
            // bufferPtr.
            if (bufferCount < 0 || (long)bufferPtr + (long)bufferCount * bufferLength > maxCount)
            {
                break;
            }
            // Arrays are sized from the header even when the count is 0, so consumers of the
            // record get an empty array rather than null.
            initFightData.buffSand = new BUFFSAND[bufferCount];

            for (int i = 0; i < bufferCount; i++)
            {
                byte[] bufferData = new byte[bufferLength];
                System.Array.Copy(_Data, bufferPtr, bufferData, 0, bufferData.Length);
                BUFFSAND buffer = (BUFFSAND)GameTools.BytesToStruct(bufferData, typeof(BUFFSAND));

                Debug.Log("****读取Buffer**** : " + i);
                Debug.Log("iD		" + buffer.id);
                // BUFFSAND is a struct, so the array element is filled field by field in place;
                // only id and sit are kept.
                initFightData.buffSand[i].id = buffer.id;

                Debug.Log("施法者座位" + buffer.sit);
                initFightData.buffSand[i].sit = buffer.sit;


                Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                bufferPtr += bufferLength;
            }
            //------------------------------------------------------------------------------------------------------------------
            Debug.Log("读取伤害____________________________________________________________________________4");
            // Each section starts where the previous one ended, so a wrong struct size in any
            // section shifts every later read.
            int hitPtr = bufferPtr;

            Debug.Log(">>>>>>>>this byte is : " + hitPtr);
            int hitCount = fight.numcount;
            int hitLength = Marshal.SizeOf(typeof(HITSAND));
            if (hitCount < 0 || (long)hitPtr + (long)hitCount * hitLength > maxCount)
            {
                break;
            }
            initFightData.hitSand = new HITSAND[hitCount];
            for (int i = 0; i < hitCount; i++)
            {
                byte[] hitData = new byte[hitLength];
                System.Array.Copy(_Data, hitPtr, hitData, 0, hitData.Length);
                HITSAND hit = (HITSAND)GameTools.BytesToStruct(hitData, typeof(HITSAND));

                Debug.Log("****读取伤害**** : " + i);
                Debug.Log("施法者座位 : " + hit.sit);
                initFightData.hitSand[i].sit = hit.sit;
                Debug.Log("伤害数字 : " + hit.hitnum);
                initFightData.hitSand[i].hitnum = hit.hitnum;
                Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                hitPtr += hitLength;
            }
            //------------------------------------------------------------------------------------------------------------------
            Debug.Log("PSVSKILL被动技能的触发____________________________________________________________________________5");

            // The passive-skill section is the last one in a record, and its end is where the next
            // record begins.
            int psvPtr = hitPtr;

            Debug.Log(">>>>>>>>this byte is : " + psvPtr);
            int psvCount = fight.psvcount;
            int psvLength = Marshal.SizeOf(typeof(PSVSKILL));
            if (psvCount < 0 || (long)psvPtr + (long)psvCount * psvLength > maxCount)
            {
                break;
            }
            initFightData.psvSkill = new PSVSKILL[psvCount];
            for (int i = 0; i < psvCount; i++)
            {
                byte[] psvData = new byte[psvLength];
                System.Array.Copy(_Data, psvPtr, psvData, 0, psvData.Length);
                PSVSKILL psv = (PSVSKILL)GameTools.BytesToStruct(psvData, typeof(PSVSKILL));

                Debug.Log("***PSVSKILL被动技能的触发*** : " + i);
                Debug.Log("施法者座位 : " + psv.sit);
                initFightData.psvSkill[i].sit = psv.sit;
                Debug.Log("触发被动技能的id : " + psv.passiveid);
                initFightData.psvSkill[i].passiveid = psv.passiveid;
                Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
                psvPtr += psvLength;
            }

            //动态数据
            JoinFightData(initFightData);

            // A record is enqueued only after all four sections are read, so one cut short by a
            // bounds check never reaches the queue. The next pass resumes at the end of this
            // record.
            Ipr = psvPtr;

            Debug.Log("数据--长度 : " + (maxCount - psvPtr));
        }
        // Waits one frame after the last record is queued, then unloads the bundle and hides the
        // button.
        yield return 0;

        // Unload(false) drops the bundle's memory image but keeps assets already loaded from it,
        // so prefabs cached in _animTable stay usable. A later CreateActors call for an uncached
        // asset would find the bundle unloaded.
        if (assetBundleLoader.assetBundle != null)
        {
            //将资源包内存储的所有资源并销毁.已加载的asset不会被销毁,但内存镜像本身被销毁,如果已经通过AssetBundle.Load加载进内存了,可以调用上述方法释放内存。
            //false 内存镜像被销毁，但在此之前已经由AssetBundle.Load函数对数据的加载依然会保留 
            assetBundleLoader.assetBundle.Unload(false);

        }

        _taskButton.controlIsEnabled = false;
        _taskButton.Hide(true);
    }

    /// <summary>
    /// Wraps MessageDispatcher: this manager's ID is the sender, _id the receiving entity, and
    /// _sendTime the dispatch delay. This object is passed along as extra info.
    /// </summary>
    private void SendMessageToActorsMgr(int message_send, int _id, float _sendTime)
    {
        MessageDispatcher.Instance().DispatchMessage(_sendTime, ID(), _id, message_send, this, null, null);
    }

    /// <summary>
    /// Starts the load-then-switch coroutine and returns at once. Only types 112 and 132 go on to
    /// the Read state once the bundle is ready.
    /// </summary>
    public void IniAssetBundle(int type)
    {
        StartCoroutine(loadAssetBundle(type));
    }

    /// <summary>
    /// Loads or refreshes the bundle without any state change afterwards.
    /// </summary>
    public void initASSETbUNDLE()
    {
        StartCoroutine(INIBundle());
    }

    IEnumerator INIBundle()
    {
        // Yielding on the loader's own coroutine makes this one finish only when the bundle is
        // ready.
        yield return StartCoroutine(assetBundleLoader.initFightCacheOrDownlod("http://203.0.113.10/AssetBundle/amiAssetBundle.assets", version));
    }

    /// <summary>
    /// 加载assetBundle
    /// </summary>
    /// <returns></returns>
    public IEnumerator loadAssetBundle(int type)
    {
        // The nested StartCoroutine yield makes the switch below wait until the bundle is cached
        // or downloaded, so the Read state never starts before CreateActors can load prefabs.
        yield return StartCoroutine(assetBundleLoader.initFightCacheOrDownlod("http://203.0.113.10/AssetBundle/amiAssetBundle.assets", version));

        // Types 112 and 132 take the same path; any other value only loads the bundle and stops.
        switch (type)
        {
            case 112:

                closeScreenLock(); //解除屏蔽背景

                GetFSM().ChangeState(FightFactoryMgr_Read.Instance());

                break;
            case 132:

                closeScreenLock(); //解除屏蔽背景

                GetFSM().ChangeState(FightFactoryMgr_Read.Instance());

                break;
        }
    }

    /// <summary>
    /// 创建演员
    /// </summary>
    public void CreateActors(
        string _str_name,
        sbyte _pInfo_sit,
        byte _pInfo_userlv,
        byte _pInfo_usertype,
        uint _pInfo_id,
        uint _pInfo_mp,
        uint _pInfo_hp,
        uint _pInfo_itmlv,
        uint _pInfo_maxmp,
        uint _pInfo_maxhp
        )
    {
        // _num becomes the seat index into the point and animation arrays, _sit marks the side (0
        // left, -1 right), and _depth is the sprite draw order for that seat.
        Vector3 _pos = Vector3.zero;
        int _sit = 0;
        int _num = 0;
        int _depth = 0;
        // The seat is matched on the enum member, but the index is computed from the raw value. A
        // left seat uses -sit - 1 (sit -3 gives index 2) and a right seat uses sit - 1 (sit 2
        // gives index 1). An unmatched value leaves _num 0, _sit 0 and _pos at the origin, so the
        // actor goes into the left arrays at index 0.
        switch ((ACTOR_SIT)_pInfo_sit)
        {
            // Depth depends on the seat's numbered slot, not its side, so slots 0 to 4 get 106, 6,
            // 56, 156 and 206 on both sides.
            case ACTOR_SIT.LEFT_0:
                _num = -_pInfo_sit - 1;
                _pos = leftPoints[_num].transform.position;
                _sit = 0;
                _depth = 106;
                break;
            case ACTOR_SIT.LEFT_1:
                _num = -_pInfo_sit - 1;
                _pos = leftPoints[_num].transform.position;
                _sit = 0;
                _depth = 6;
                break;
            case ACTOR_SIT.LEFT_2:
                _num = -_pInfo_sit - 1;
                _pos = leftPoints[_num].transform.position;
                _sit = 0;
                _depth = 56;
                break;
            case ACTOR_SIT.LEFT_3:
                _num = -_pInfo_sit - 1;
                _pos = leftPoints[_num].transform.position;
                _sit = 0;
                _depth = 156;
                break;
            case ACTOR_SIT.LEFT_4:
                _num = -_pInfo_sit - 1;
                _pos = leftPoints[_num].transform.position;
                _sit = 0;
                _depth = 206;
                break;

            case ACTOR_SIT.RIGHT_0:
                _num = _pInfo_sit - 1;
                _pos = rightPoints[_num].transform.position;
                _sit = -1;
                _depth = 106;
                break;
            case ACTOR_SIT.RIGHT_1:
                _num = _pInfo_sit - 1;
                _pos = rightPoints[_num].transform.position;
                _sit = -1;
                _depth = 6;
                break;
            case ACTOR_SIT.RIGHT_2:
                _num = _pInfo_sit - 1;
                _pos = rightPoints[_num].transform.position;
                _sit = -1;
                _depth = 56;
                break;
            case ACTOR_SIT.RIGHT_3:
                _num = _pInfo_sit - 1;
                _pos = rightPoints[_num].transform.position;
                _sit = -1;
                _depth = 156;
                break;
            case ACTOR_SIT.RIGHT_4:
                _num = _pInfo_sit - 1;
                _pos = rightPoints[_num].transform.position;
                _sit = -1;
                _depth = 206;
                break;
        }

        string _actorName = string.Empty;
        GameObject _prefab = null;

        // The type byte picks the prefab family name; any value outside the six listed types is
        // treated as Npc.
        switch ((ACTORS_TYPE)_pInfo_usertype)
        {
            case ACTORS_TYPE.WARRIOR:
                _actorName = "Warrior";
                break;
            case ACTORS_TYPE.BOXER:
                _actorName = "Boxer";
                break;
            case ACTORS_TYPE.PHYSICIAN:
                _actorName = "Physician";
                break;
            case ACTORS_TYPE.PRIEST:
                _actorName = "Priest";
                break;
            case ACTORS_TYPE.SAGES:
                _actorName = "Sages";
                break;
            case ACTORS_TYPE.ARCHERS:
                _actorName = "Archers";
                break;
            default:
                _actorName = "Npc";
                break;
        }

        // _js is the tier appended to the name. An item level of 80 or more gives tiers 5 to 8
        // (135 gives 6, 225 and up gives 8). Otherwise the user level gives tiers 1 to 4 (25 gives
        // 3, 31 and up gives 4). Item level wins whatever the user level.
        int _js = 0;

        if (_pInfo_itmlv >= 80)
        {
            if (_pInfo_itmlv >= 225)
            {
                _js = 8;
            }
            else if (_pInfo_itmlv >= 180)
            {
                _js = 7;
            }
            else if (_pInfo_itmlv >= 135)
            {
                _js = 6;
            }
            else
            {
                _js = 5;
            }
        }
        else
        {
            if (_pInfo_userlv >= 31)
            {
                _js = 4;
            }
            else if (_pInfo_userlv >= 21)
            {
                _js = 3;
            }
            else if (_pInfo_userlv >= 11)
            {
                _js = 2;
            }
            else
            {
                _js = 1;
            }
        }

        // For Npc the level-based tier is discarded and replaced by the type value minus 10, so
        // type 14 gives asset "Npc4".
        if (_actorName == "Npc")
        {
            _js = _pInfo_usertype;
            _js = _js - 10; //   根据第11助战idx对应配置文件的liushi
            Debug.Log("_pInfo_usertype : " + _pInfo_usertype);
        }

        // assetName serves both as the cache key and as the asset looked up in the bundle, for
        // example "Warrior3".
        assetName = _actorName + _js;

        bool _flag = false;

        // Linear scan of the cache; a match reuses the stored prefab without touching the bundle.
        foreach (DictionaryEntry animEntry in _animTable)
        {
            Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@key " + animEntry.Key + " " + assetName);

            if (animEntry.Key.Equals(assetName))
            {
                _prefab = (GameObject)animEntry.Value;
                Debug.LogWarning("有相同的了................");
                _flag = true; break;
            }
        }

        // A cache miss loads the prefab from the bundle, which must still be loaded at this point.
        if (!_flag)
        {
            Debug.LogWarning("从资源包中加载资源文件");
            _prefab = (GameObject)assetBundleLoader.assetBundle.Load(assetName, typeof(GameObject));
        }

        // Adds only a missing key, so a cache hit above never causes a duplicate-key Add.
        if (!_animTable.ContainsKey(assetName))
        {
            Debug.LogWarning("加入动画 " + !_animTable.ContainsKey(assetName) + " " + assetName);
            _animTable.Add(assetName, _prefab);
        }

        // The prefab must carry a SpriteAnimation. Instantiating that component clones the whole
        // prefab and returns the clone's component, placed at the seat point and parented under
        // actorParent.
        SpriteAnimation _anim = _prefab.GetComponent<SpriteAnimation>();

        SpriteAnimation _instanseAnim = (SpriteAnimation)Instantiate(_anim, _pos, Quaternion.identity);
        _instanseAnim.transform.parent = actorParent;
        // Right-side actors are mirrored by negating the x scale; left-side actors keep the
        // prefab's orientation.
        if (_sit == -1)
        {
            rightAnim[_num] = _instanseAnim;
            rightAnim[_num].GetComponent<SpriteRenderer>().depth = _depth;
            SpriteAnimation actorAnim = rightAnim[_num];
            Vector3 _localScale = actorAnim.transform.localScale;
            _localScale.x = -_localScale.x;
            actorAnim.transform.localScale = _localScale;
            rightAnim[_num] = actorAnim;
            // The same instance goes into every manager's right-side array at the same index, so
            // all managers drive one shared object per seat. A seat repeated in the data
            // overwrites the earlier entry in each array.
            actors_Self_Mgr.actors_rightAnim[_num] = rightAnim[_num];
            actors_Target_Mgr.actors_rightAnim[_num] = rightAnim[_num];
            skillsMgr.skills_rightAnim[_num] = rightAnim[_num];
            effects_One_Mgr.effects_rightAnim[_num] = rightAnim[_num];
            effects_Two_Mgr.effects_rightAnim[_num] = rightAnim[_num];
            effects_Three_Mgr.effects_rightAnim[_num] = rightAnim[_num];
            psvskillMgr.psvskill_rightAnim[_num] = rightAnim[_num];
            bufferMgr.buffer_rightAnim[_num] = rightAnim[_num];
            //风格属性
            ActorAttribute _ac_At = rightAnim[_num].GetComponent<ActorAttribute>();
            // The prefab must also carry ActorAttribute, which receives the parsed stats (uint
            // values cast to int) plus the derived type name and tier.
            _ac_At.actorName = _str_name;
            _ac_At.actorLevel = _pInfo_userlv;
            _ac_At.actorGoodsLevel = (int)_pInfo_itmlv;
            _ac_At.actorCurrentHp = (int)_pInfo_hp;
            _ac_At.actorHp = (int)_pInfo_maxhp;
            _ac_At.actorCurrentMp = (int)_pInfo_mp;
            _ac_At.actorMp = (int)_pInfo_maxmp;
            _ac_At.actorType = _actorName;
            _ac_At.actorTypeJB = _js;
            _ac_At.actorSit = _pInfo_sit;
            _ac_At.actorId = (int)_pInfo_id;
        }
        else
        {
            // Matches the right-side branch without the scale flip: the instance goes into every
            // manager's left array at _num and gets the same attribute values.
            leftAnim[_num] = _instanseAnim;
            leftAnim[_num].GetComponent<SpriteRenderer>().depth = _depth;
            actors_Self_Mgr.actors_leftAnim[_num] = leftAnim[_num];
            actors_Target_Mgr.actors_leftAnim[_num] = leftAnim[_num];
            skillsMgr.skills_leftAnim[_num] = leftAnim[_num];
            effects_One_Mgr.effects_leftAnim[_num] = leftAnim[_num];
            effects_Two_Mgr.effects_leftAnim[_num] = leftAnim[_num];
            effects_Three_Mgr.effects_leftAnim[_num] = leftAnim[_num];
            psvskillMgr.psvskill_leftAnim[_num] = leftAnim[_num];
            bufferMgr.buffer_leftAnim[_num] = leftAnim[_num];
            //属性赋值
            ActorAttribute _ac_At = leftAnim[_num].GetComponent<ActorAttribute>();
            _ac_At.actorName = _str_name;
            _ac_At.actorLevel = _pInfo_userlv;
            _ac_At.actorGoodsLevel = (int)_pInfo_itmlv;
            _ac_At.actorCurrentHp = (int)_pInfo_hp;
            _ac_At.actorHp = (int)_pInfo_maxhp;
            _ac_At.actorCurrentMp = (int)_pInfo_mp;
            _ac_At.actorMp = (int)_pInfo_maxmp;
            _ac_At.actorType = _actorName;
            _ac_At.actorTypeJB = _js;
            _ac_At.actorSit = (int)_pInfo_sit;
            _ac_At.actorId = (int)_pInfo_id;
            //脚本对象赋值完毕
        }
    }

    /// <summary>
    /// 将战斗数据实体添加到队列中去
    /// </summary>
    /// <param name="_initFightData"></param>
    public void JoinFightData(FightData _initFightData)
    {
        // Records are queued in parse order, so dequeuing replays actions in stream order. The
        // queue is static and shared by every instance.
        m_queue.Enqueue(_initFightData);
    }

    /// <summary>
    /// 获取当前战斗数据
    /// </summary>
    public void GetCurrentFightData()
    {
        // Hands each manager whatever currentFightData references at call time. Assigning a new
        // record later reaches the managers only after this is called again.
        actors_Self_Mgr.currentData = currentFightData;
        actors_Target_Mgr.currentData = currentFightData;
        skillsMgr.currentData = currentFightData;
        effects_One_Mgr.currentData = currentFightData;
        effects_Two_Mgr.currentData = currentFightData;
        effects_Three_Mgr.currentData = currentFightData;
        psvskillMgr.currentData = currentFightData;
        bufferMgr.currentData = currentFightData;
    }

    /// <summary>
    /// 将消息下发下去
    /// </summary>
    /// <param name="_tempCode"></param>
    public void ToNext(int[,] _tempCode)
    {
        // Handles one row per call. The loop starts at code_index, processes that row's six
        // columns, sets code_index to the next row and breaks. Nine calls walk the whole table,
        // and later calls send nothing; the table needs at least 9 rows and 6 columns.
        for (int i = code_index; i < 9; i++)
        {
            // The column picks the receiving entity (2000, 2002, 2003, 2004, 2005 and 2001 for
            // columns 0 to 5) and the cell value picks the message, so a row sends at most six
            // messages.
            for (int j = 0; j < 6; j++)
            {
                // Default dispatch delay. Attack, continue_hit and continue_miss cells raise it to
                // 0.4, so those messages arrive later than the rest of the row.
                float time = (float)0.0001;
                switch (j)
                {
                    case 0:
                        //统一消息
                        _id = 2000;
                        break;
                    case 1:
                        //子弹源点1
                        _id = 2002;
                        break;
                    case 2:
                        //子弹源点2
                        _id = 2003;
                        break;
                    case 3:
                        //英雄HP动画
                        _id = 2004;
                        break;
                    case 4:
                        //英雄伤害数值动画
                        _id = 2005;
                        break;
                    case 5:
                        //受打方效果点
                        _id = 2001;
                        break;
                }

                // For example, a row with 5 in column 0 and 6 in column 3 sends message 7 to
                // entity 2000 with delay 0.4, and message 5 to entity 2004 with delay 0.0001.
                switch (_tempCode[i, j])
                {
                    case 0:
                        //NULL 

                        break;
                    case 1:
                        //wait

                        _sendMes = 1;
                        break;
                    case 2:
                        //peace

                        _sendMes = 2;
                        break;
                    case 3:
                        //move

                        if (!isboolmove)
                        {
                            _sendMes = 3;
                            
                        }
                        else
                        {
                            _sendMes = 4;
                        }
                        // Flipping after every move cell means two move cells in a row send 3 and
                        // then 4.
                        isboolmove = !isboolmove;
                        

                        break;
                    case 4:
                        //back

                        _sendMes = 6;
                        break;
                    case 5:
                        //attack------------直接跟随效果

                        _sendMes = 7;
                        time = (float)0.4;
                        break;
                    case 6:
                        //hit

                        _sendMes = 5;
                        break;
                    case 7:
                        //dead

                        _sendMes = 8;
                        break;
                    case 8:
                        //none_hit

                        _sendMes = 9;
                        break;
                    case 9:
                        //miss

                        _sendMes = 10;
                        break;
                    case 10:
                        //defence

                        _sendMes = 24;
                        break;
                    case 11:
                        //cast

                        _sendMes = 26;
                        break;
                    case 12:
                        //sand

                        _sendMes = 20;
                        break;
                    case 13:
                        //cure

                        _sendMes = 27;
                        break;
                    case 14:
                        //recharge

                        _sendMes = 21;
                        break;
                    case 15:
                        //absored

                        _sendMes = 40;
                        break;
                    case 16:
                        //continue_hit

                        _sendMes = 23;
                        time = (float)0.4;
                        break;
                    case 17:
                        //continue_miss

                        _sendMes = 22;
                        time = (float)0.4;
                        break;
                    case 18:
                        //多余的死亡

                        _sendMes = 25;
                        break;

                }

                // Cells holding 0 send nothing and do not count toward msgCountOnce.
                if (_tempCode[i, j] != 0)
                {
                    msgCountOnce++;
                    SendMessageToActorsMgr(_sendMes, _id, time);
                    Debug.Log("技能数组发出的消息为send msg ; " + _sendMes);
                }
            }
            Debug.Log("本次所发出的消息数为msgCountOnce : " + msgCountOnce);

            // Moves past the row just sent; InitZhandou resets code_index to 0 for the next fight.
            code_index = i + 1;
            Debug.Log("技能数组9个阶段中的第几个阶段code_index : " + code_index);
            break;

        }
    }

    /// <summary>
    /// 返回表格数组Code 最后返回给Cs文件中的Code_id数组
    /// </summary>
    /// <param name="_skillId"></param>
    public void ReturnSkillArray(uint _skillId)
    {
        // Maps a skill id to its action table in SkillArray for ToNext to play. An id with no case
        // leaves tempA holding the table chosen before, and code_index is not reset here.
        switch (_skillId)
        {
            case 1: tempA = SkillArray.code_1;
                break;
            case 10: tempA = SkillArray.code_10;
                break;
            case 104: tempA = SkillArray.code_104;
                break;
            case 111: tempA = SkillArray.code_111;
                break;
            case 121: tempA = SkillArray.code_121;
                break;
            case 122: tempA = SkillArray.code_122;
                break;
            case 124: tempA = SkillArray.code_124;
                break;
            case 2: tempA = SkillArray.code_2;
                break;
            case 20: tempA = SkillArray.code_20;
                break;
            case 21: tempA = SkillArray.code_21;
                break;
            case 3: tempA = SkillArray.code_3;
                break;
            case 30: tempA = SkillArray.code_30;
                break;
            case 310205: tempA = SkillArray.code_310205;
                break;
            case 310405: tempA = SkillArray.code_310405;
                break;
            case 310408: tempA = SkillArray.code_310408;
                break;
            case 310410: tempA = SkillArray.code_310410;
                break;
            case 311403: tempA = SkillArray.code_311403;
                break;
            case 4: tempA = SkillArray.code_4;
                break;
            case 40: tempA = SkillArray.code_40;
                break;
            case 401101: tempA = SkillArray.code_401101;
                break;
            case 401102: tempA = SkillArray.code_401102;
                break;
            case 401103: tempA = SkillArray.code_401103;
                break;
            case 401104: tempA = SkillArray.code_401104;
                break;
            case 401105: tempA = SkillArray.code_401105;
                break;
            case 401106: tempA = SkillArray.code_401106;
                break;
            case 401107: tempA = SkillArray.code_401107;
                break;
            case 401108: tempA = SkillArray.code_401108;
                break;
            case 401109: tempA = SkillArray.code_401109;
                break;
            case 401110: tempA = SkillArray.code_401110;
                break;
            case 401111: tempA = SkillArray.code_401111;
                break;
            case 401113: tempA = SkillArray.code_401113;
                break;
            case 401114: tempA = SkillArray.code_401114;
                break;
            case 401201: tempA = SkillArray.code_401201;
                break;
            case 401202: tempA = SkillArray.code_401202;
                break;
            case 401206: tempA = SkillArray.code_401206;
                break;
            case 401209: tempA = SkillArray.code_401209;
                break;
            case 401303: tempA = SkillArray.code_401303;
                break;
            case 401503: tempA = SkillArray.code_401503;
                break;
            case 401513: tempA = SkillArray.code_401513;
                break;
            case 401601: tempA = SkillArray.code_401601;
                break;
            case 401602: tempA = SkillArray.code_401602;
                break;
            case 401603: tempA = SkillArray.code_401603;
                break;
            case 401604: tempA = SkillArray.code_401604;
                break;
            case 401608: tempA = SkillArray.code_401608;
                break;
            case 401611: tempA = SkillArray.code_401611;
                break;
            case 401612: tempA = SkillArray.code_401612;
                break;
            case 401613: tempA = SkillArray.code_401613;
                break;
            case 401614: tempA = SkillArray.code_401614;
                break;
            case 401616: tempA = SkillArray.code_401616;
                break;
            case 410203: tempA = SkillArray.code_410203;
                break;
            case 410307: tempA = SkillArray.code_410307;
                break;
            case 410309: tempA = SkillArray.code_410309;
                break;
            case 410411: tempA = SkillArray.code_410411;
                break;
            case 410504: tempA = SkillArray.code_410504;
                break;
            case 410511: tempA = SkillArray.code_410511;
                break;
            case 410512: tempA = SkillArray.code_410512;
                break;
            case 410515: tempA = SkillArray.code_410515;
                break;
            case 421212: tempA = SkillArray.code_421212;
                break;
            case 421213: tempA = SkillArray.code_421213;
                break;
            case 421301: tempA = SkillArray.code_421301;
                break;
            case 421308: tempA = SkillArray.code_421308;
                break;
            case 421310: tempA = SkillArray.code_421310;
                break;
            case 421501: tempA = SkillArray.code_421501;
                break;
            case 421502: tempA = SkillArray.code_421502;
                break;
            case 421507: tempA = SkillArray.code_421507;
                break;
            case 421509: tempA = SkillArray.code_421509;
                break;
            case 421510: tempA = SkillArray.code_421510;
                break;
            case 421514: tempA = SkillArray.code_421514;
                break;
            case 421516: tempA = SkillArray.code_421516;
                break;
            case 421607: tempA = SkillArray.code_421607;
                break;
            case 431210: tempA = SkillArray.code_431210;
                break;
            case 431304: tempA = SkillArray.code_431304;
                break;
            case 431305: tempA = SkillArray.code_431305;
                break;
            case 441306: tempA = SkillArray.code_441306;
                break;
            case 431401: tempA = SkillArray.code_431401;
                break;
            case 431407: tempA = SkillArray.code_431407;
                break;
            case 431409: tempA = SkillArray.code_431409;
                break;
            case 431412: tempA = SkillArray.code_431412;
                break;
            case 431413: tempA = SkillArray.code_431413;
                break;
            case 431414: tempA = SkillArray.code_431414;
                break;
            case 431508: tempA = SkillArray.code_431508;
                break;
            case 431606: tempA = SkillArray.code_431606;
                break;
            case 421505: tempA = SkillArray.code_421505;
                break;
            case 441506: tempA = SkillArray.code_441506;
                break;
            case 441605: tempA = SkillArray.code_441605;
                break;
            case 451204: tempA = SkillArray.code_451204;
                break;
            case 451302: tempA = SkillArray.code_451302;
                break;
            case 451615: tempA = SkillArray.code_451615;
                break;
            case 490406: tempA = SkillArray.code_490406;
                break;
            case 5: tempA = SkillArray.code_5;
                break;
            case 510402: tempA = SkillArray.code_510402;
                break;
            case 510404: tempA = SkillArray.code_510404;
                break;
            case 521: tempA = SkillArray.code_521;
                break;
            case 521609: tempA = SkillArray.code_521609;
                break;
            case 551207: tempA = SkillArray.code_551207;
                break;
            case 551208: tempA = SkillArray.code_551208;
                break;
            case 551610: tempA = SkillArray.code_551610;
                break;
            case 6: tempA = SkillArray.code_6;
                break;
            case 60: tempA = SkillArray.code_60;
                break;
            case 607: tempA = SkillArray.code_607;
                break;
            case 615: tempA = SkillArray.code_615;
                break;
            case 302: tempA = SkillArray.code_302;
                break;
            case 932: tempA = SkillArray.code_932;
                break;
            case 933: tempA = SkillArray.code_933;
                break;
            case 934: tempA = SkillArray.code_934;
                break;
            case 935: tempA = SkillArray.code_935;
                break;
            case 936: tempA = SkillArray.code_936;
                break;
            case 937: tempA = SkillArray.code_937;
                break;
            case 938: tempA = SkillArray.code_938;
                break;
            case 939: tempA = SkillArray.code_939;
                break;
            case 940: tempA = SkillArray.code_940;
                break;
            case 941: tempA = SkillArray.code_941;
                break;
            case 501208: tempA = SkillArray.code_501208;
                break;
            case 310211: tempA = SkillArray.code_310211;
                break;
            case 410413: tempA = SkillArray.code_410413;
                break;
            case 310414: tempA = SkillArray.code_310414;
                break;
        }
    }

    //----------------------------------------------------------------------------
}
