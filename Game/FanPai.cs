/*
 * Runs the card-flip reward screen. A state machine, with global and idle states and registered as
 * entity 253, handles messages. The component wires six peek buttons, a peek-all button and six
 * flip buttons, and each sends a server command with its index: 33 peeks one card, 34 peeks all,
 * 35 flips. DaoJiShiStart runs a once-a-second countdown. When the flip phase expires it flips
 * card 0 for the player and marks the leave phase. When the leave phase expires, or the confirm
 * button is pressed, the spawned card animations are destroyed and Navigation is called, which
 * sets up the next view, resets fight buffers and audio, and schedules two messages.
 */
using UnityEngine;
using System.Collections.Generic;

public class FanPai : BaseGameEntity
{
    public SpriteText _goldnumtext;
    public SimpleSprite _daojishisprite;
    public SpriteText _daojishinumtext;

    public SpriteText _goldSingle;
    public SpriteText _goldAll;

    public Texture2D likaidaojishiT;
    public Texture2D fanpaidaojishiT;

    //全部投牌
    public UIButton _quanbutoukanbtn;
    //6个投牌
    public UIButton[] _toukanbtns;
    public SimpleSprite _quanbutoukansprite;
    public SimpleSprite[] _toukansprites;

    public Texture2D _weiquanbutoukan;
    public Texture2D _quanbutoukanzhong;
    public Texture2D _weitoukan;
    public Texture2D _toukanzhong;

    public GameObject _shunshine;
    public GameObject _nishine;

    //6个翻牌
    public UIButton[] _fanpaibtns;
    public SimpleSprite[] _fanpaisprites;

    /// <summary>
    /// Created in Start. Update ticks it every frame and HandleMessage forwards every telegram to
    /// it.
    /// </summary>
    StateMachine<FanPai> mStateMachine;

    [HideInInspector]
    public int _timeCountValue;
    
    [HideInInspector]
    public bool _fanpaiorlikai;
    [HideInInspector]
    public  int _sendID;

    public Transform[] _dipaiPoints;

    public GameObject _fanpaiAnimation;
    public GameObject _toukanAnimation;
    [HideInInspector]
    public int FPTOTALTIME = 16;
    [HideInInspector]
    public int LKTOTALTIME = 6;

    [HideInInspector]
    public int toukanmarkID;

    [HideInInspector]
    public int fanpaimarkID;

    [HideInInspector]
    public GameObject[] sixtoukanAs;

    [HideInInspector]
    public GameObject[] sixfanpaiAs;

    [HideInInspector]
    public bool reSetQuanbutoukanDel;

    [HideInInspector]
    public int _rotatespeed=10;

    [HideInInspector]
    public int quanbuCount;

    [HideInInspector]
    public int _tempType;
    [HideInInspector]
    public int _tempValue;
    [HideInInspector]
    public int _tempPos;
    [HideInInspector]
    public bool _bagisfull;

    public UIButton _quedingBtn;
    public SimpleSprite _quedingBtnsprite;

    void Start()
    {
        // SetID runs before RegisterEntity so the manager sees ID 253, and both states are set
        // before the first Update calls SMUpdate.
        mStateMachine = new StateMachine<FanPai>(this);
        SetID(253);
        mStateMachine.SetGlobalStateState(FanPai_Global.Instance());
        mStateMachine.SetCurrentState(FanPai_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        sixtoukanAs = new GameObject[6]; ;
        sixfanpaiAs = new GameObject[6];
    }

    void Update()
    {
        mStateMachine.SMUpdate();
	   // The two shines turn in opposite directions at the same speed.
	   _shunshine.transform.Rotate(Vector3.forward* Time.deltaTime * _rotatespeed);
        _nishine.transform.Rotate(Vector3.back* Time.deltaTime * _rotatespeed);
    }

    public StateMachine<FanPai> GetFSM()
    {
        return mStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return mStateMachine.HandleMessage(telegram);
    }

    public void InitQueDingBtn()
    {
        // The delegate is attached now, but the button stays hidden, disabled and transparent
        // until other code shows it.
        _quedingBtn.SetValueChangedDelegate(SetQueDingBtnDel);
        _quedingBtn.controlIsEnabled = false;
        _quedingBtn.Hide(true);
        _quedingBtnsprite.Color = Color.clear;
    }

    public void SetQueDingBtnDel(IUIObject obj)
    {
        // Stops the countdown first so its expiry cannot call Navigation a second time after this
        // press.
        CancelInvoke("DaoJiShiStart");
        // A quick press pulse that scales from 1.2 to 1 over 0.2 s.
        GameTools.DoAnimation(_quedingBtnsprite.gameObject, new Vector3(1.2f,1.2f,1.2f), new Vector3(1f,1f,1f), 0.2f, 0f);
        for (int j = 0; j < sixfanpaiAs.Length; j++)
        {
            if (sixfanpaiAs[j] != null)
            {
                Destroy(sixfanpaiAs[j].gameObject);
            }
        }

        for (int i = 0; i < sixtoukanAs.Length; i++)
        {
            if (sixtoukanAs[i] != null)
            {
                Destroy(sixtoukanAs[i].gameObject);
            }
        }
        Navigation();
    }

    public void SetTouKanGold()
    {
        _goldSingle.Text = CleanCd.getNum(12).ToString();
        _goldAll.Text = CleanCd.getNum(13).ToString();
    }

    public void InitSpritesAndButtons()
    {
        _quanbutoukansprite.renderer.material.mainTexture = _weiquanbutoukan;
        for (int i = 0; i < _toukansprites.Length; i++)
        {
            _toukansprites[i].renderer.material.mainTexture = _weitoukan;
        }

        // Data 6 marks the peek-all button apart from the single buttons 0–5. Removing before
        // setting keeps repeated calls from attaching the delegate twice.
        _quanbutoukanbtn.Data = 6;
        _quanbutoukanbtn.RemoveValueChangedDelegate(TouKanBtnsDel);
        _quanbutoukanbtn.SetValueChangedDelegate(TouKanBtnsDel);
        _quanbutoukanbtn.controlIsEnabled = true;

        for (int i = 0; i < _toukanbtns.Length; i++)
        {
            _toukanbtns[i].Data = i;
            _toukanbtns[i].RemoveValueChangedDelegate(TouKanBtnsDel);
            _toukanbtns[i].SetValueChangedDelegate(TouKanBtnsDel);
            _toukanbtns[i].controlIsEnabled = true;
        }
    }

    public void TouKanBtnsDel(IUIObject obj)
    {
        UIButton tempButton = (UIButton)obj;
        int markId = (int)tempButton.Data;

        // Case 6 unhooks every single peek button and disables every flip button, since all cards
        // get peeked. Cases 0–5 disable only the flip button at the same index. For example,
        // peeking card 2 disables flip button 2.
        switch (markId)
        {
            case 6:
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 34);
                for (int j = 0; j < _toukanbtns.Length; j++)
                {
                    _toukanbtns[j].RemoveValueChangedDelegate(TouKanBtnsDel);
                }

                for (int k = 0; k < _fanpaibtns.Length; k++)
                {
                    _fanpaibtns[k].controlIsEnabled = false;
                }
                break;
            case 0:
                _fanpaibtns[markId].controlIsEnabled = false;
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 33, toukanmarkID);
                break;
            case 1:
                _fanpaibtns[markId].controlIsEnabled = false;
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 33, toukanmarkID);
                break;
            case 2:
                _fanpaibtns[markId].controlIsEnabled = false;
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 33, toukanmarkID);
                break;
            case 3:
                _fanpaibtns[markId].controlIsEnabled = false;
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 33, toukanmarkID);
                break;
            case 4:
                _fanpaibtns[markId].controlIsEnabled = false;
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 33, toukanmarkID);
                break;
            case 5:
                _fanpaibtns[markId].controlIsEnabled = false;
                toukanmarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 33, toukanmarkID);
                break;
            default:
                break;
        }
        // The pressed button is always unhooked, so each peek button reacts once per round until
        // InitSpritesAndButtons wires it again.
        tempButton.RemoveValueChangedDelegate(TouKanBtnsDel);
    }

    public void InitFanPaiButtonsAndSprites()
    {
        for (int i = 0; i < _fanpaibtns.Length; i++)
        {
            _fanpaibtns[i].Data = i;
            _fanpaibtns[i].RemoveValueChangedDelegate(FanPaiBtnsDel);
            _fanpaibtns[i].SetValueChangedDelegate(FanPaiBtnsDel);
            _fanpaibtns[i].controlIsEnabled = true;
        }
        
        for (int i = 0; i < _fanpaisprites.Length; i++)
        {
            // Stopping before starting cancels any running pulse, so restarting resets alpha to 1
            // without stacking two repeats.
            ASC asc = _fanpaisprites[i].GetComponent<ASC>();
            asc.StopSS();
            asc.StartSS();
        }
    }

    public void FanPaiBtnsDel(IUIObject obj)
    {
        // A flip ends the round's choices. The countdown stops, every peek button is disabled, and
        // every flip button is unhooked so only one flip is sent.
        CancelInvoke("DaoJiShiStart");

        _quanbutoukanbtn.controlIsEnabled = false;
        for (int j = 0; j < _toukanbtns.Length; j++)
        {
            _toukanbtns[j].controlIsEnabled = false;
        }

        for (int k = 0; k < _fanpaibtns.Length; k++)
        {
            _fanpaibtns[k].RemoveValueChangedDelegate(FanPaiBtnsDel);
        }

        UIButton tempButton = (UIButton)obj;
        int markId = (int)tempButton.Data;

        switch (markId)
        {
            case 0:
                fanpaimarkID = markId;
                // Command 35 carries the chosen index, which is also kept in fanpaimarkID.
                ClientToServer.m_instance.CmdToServer(ID(), 35, markId);
                Debug.Log("FANPAIBTNTYPE.FANPAI_0");
                break;
            case 1:
                fanpaimarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 35, markId);
                Debug.Log("FANPAIBTNTYPE.FANPAI_1");
                break;
            case 2:
                fanpaimarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 35, markId);
                Debug.Log("FANPAIBTNTYPE.FANPAI_2");
                break;
            case 3:
                fanpaimarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 35, markId);
                Debug.Log("FANPAIBTNTYPE.FANPAI_3");
                break;
            case 4:
                fanpaimarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 35, markId);
                Debug.Log("FANPAIBTNTYPE.FANPAI_4");
                break;
            case 5:
                fanpaimarkID = markId;
                ClientToServer.m_instance.CmdToServer(ID(), 35, markId);
                Debug.Log("FANPAIBTNTYPE.FANPAI_5");
                break;
            default:
                break;
        }
    }

    public void SetGoldNumText(int _goldNum)
    {
        // Yellow text in the same [#rrggbb]...[#] tag format.
        _goldnumtext.Text = "[#ffff00]金币数量:" + _goldNum + "[#]";     
    }

    public  void SetDaojishiText(bool _bool)
    {
        // The leave phase cancels any running countdown before restarting it at LKTOTALTIME (6 s).
        // The false branch only swaps the texture and starts nothing.
        if (_bool)
        {
            CancelInvoke("DaoJiShiStart");
            _daojishisprite.renderer.material.mainTexture = likaidaojishiT;
            SetDaojishiNumText(LKTOTALTIME);
        }
        else
        {
            _daojishisprite.renderer.material.mainTexture = fanpaidaojishiT;          
        }
    }

    public void SetDaojishiNumText(int _timeCount)
    {
        _timeCountValue = _timeCount;
        _daojishinumtext.Text = TimeJiShi.JiShiTime_Second(_timeCountValue);      
        // The first tick runs at once with no delay. Callers must cancel an earlier countdown
        // first, as SetDaojishiText(true) does, or two repeats would each decrement the value.
        InvokeRepeating("DaoJiShiStart", 0, 1);
    }

     public void DaoJiShiStart()
    {
        _timeCountValue--;

        // Starting at 6, the ticks show 5, 4, 3, 2, 1, 0, and the seventh tick, one second after
        // the 0, reaches -1 and ends the countdown.
        if (_timeCountValue < 0)
        {
            CancelInvoke("DaoJiShiStart");
            if (_fanpaiorlikai)
            {
                for (int i = 0; i < sixfanpaiAs.Length; i++)
                {
                    if (sixfanpaiAs[i] != null)
                    {
                        Destroy(sixfanpaiAs[i].gameObject);
                    }
                }

                for (int i = 0; i < sixtoukanAs.Length; i++)
                {
                    if (sixtoukanAs[i] != null)
                    {
                        Destroy(sixtoukanAs[i].gameObject);
                    }
                }
                Navigation();
            }
            else
            {
                // The flag flips first so the next expiry leaves the screen instead of flipping
                // again.
                _fanpaiorlikai = true;

                _quanbutoukanbtn.controlIsEnabled = false;
                for (int j = 0; j < _toukanbtns.Length; j++)
                {
                    _toukanbtns[j].controlIsEnabled = false;
                }
                for (int j = 0; j < _fanpaibtns.Length; j++)
                {
                    _fanpaibtns[j].RemoveValueChangedDelegate(FanPaiBtnsDel);
                }

                // Card 0 is flipped on the player's behalf, so its peek animation is removed and
                // its peek sprite reset before command 35 is sent with index 0.
                if (sixtoukanAs[0] != null)
                {
                   Destroy(sixtoukanAs[0].gameObject);                  
                }
                _toukansprites[0].renderer.material.mainTexture = _weitoukan;
                fanpaimarkID = 0;

                //发送命令让服务器帮助我翻牌
                ClientToServer.m_instance.CmdToServer(ID(), 35, fanpaimarkID);             
            }
        }
        else
        {
            _daojishinumtext.Text = TimeJiShi.JiShiTime_Second(_timeCountValue);        
        }
    }

     public void	InitData()
     {
        // -1 means no card has been peeked or flipped yet this round.
        toukanmarkID = -1;
        fanpaimarkID = -1; 
        _tempType = 0;
        _tempValue = 0;
        _tempPos = -1;

        _bagisfull = false;
     }

     public void Navigation()
     {
         // The arrays and dictionaries are rebuilt first, so the views below always get fresh
         // entries. The tutorial branch then replaces them.
         initNavigationArray();
		 XiaoID xiaoguankaId = new XiaoID ();
         xiaoguankaId.xiaoId = PublicBianLiang.xiaoguankaId;
         // Single, and More outside the tutorial step, send command 15 with the dungeon id. Any
         // other war type sends nothing.
         switch (Zhengzhan.warType)
         {
             case WarType.Single:
                 ClientToServer.m_instance.CmdToServer(ID(), 15, PublicBianLiang.fubenId);
                 Debug.LogWarning(" ITEM_QUEDING  Single");
                 break;
             case WarType.More:
                 int taskStep = GameDatas.tServerUserData._CMD_GR_TeachState.State;
                 Debug.LogWarning("点击征战结构确定按钮 taskStep " + taskStep);
                 Debug.Log("NewUserTask.ChengYuanZhiTaskId : " + NewUserTask.ChengYuanZhiTaskId);

                 // At this tutorial step no command 15 is sent. The tutorial counter is reset, the
                 // fight data is cleared, message 618 is dispatched, and the bring-in arrays
                 // become a single 0.
                 if (taskStep == NewUserTask.ChengYuanZhiTaskId)
                 {
                     GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1 = 0;
                     FightFactoryMgr.dataBuffer.Clear();
                     FightFactoryMgr.m_queue.Clear();
                     FightFactoryMgr.m_instance.InitZhandou();
                     MessageDispatcher.Instance().DispatchMessage(0.0000000001f, -1, 618, 1, null, -1, null);

                     BringInPkg=new int[1];
                     BringInBackPgk =new int[1];

                     DissMissPkg=new int[]{86,87,65};
                     DissMissBackPgk=new int[]{86,87,65};

                    _BringIn = new Dictionary<int, int[]>();
                    _BringIn.Add(0, BringInPkg);


                    _DissMiss = new Dictionary<int, int[]>();
                    _DissMiss.Add(0, DissMissPkg);


                    _BringInBack = new Dictionary<int, int[]>();
                    _BringInBack.Add(0, BringInBackPgk);


                    _DissMissBack = new Dictionary<int, int[]>();
                    _DissMissBack.Add(0, DissMissBackPgk);

                 }
                 else
                 {
                     ClientToServer.m_instance.CmdToServer(ID(), 15, PublicBianLiang.fubenId);
                     Debug.LogWarning(" ITEM_QUEDING  More");
                 }
                
                 break;
         }

         // ITEM_QUEDING receives the dismiss-back map and ITEM_SHUAXIN the bring-in map, each
         // holding one array at key 0.
         ViewNavigation(NAVIGATION_MESSAGE.ITEM_QUEDING, _DissMissBack);
		 ViewNavigation(NAVIGATION_MESSAGE.ITEM_SHUAXIN, _BringIn);

         // The fight buffers are reset in every branch before the city music is opened.
         FightFactoryMgr.dataBuffer.Clear();
         FightFactoryMgr.m_queue.Clear();
         FightFactoryMgr.m_instance.InitZhandou();

         PlaySounds.m_instance.StopMusicSound();
         CityAudioMgr.instance.OpenCity();

         // Entity 239 gets code 16 almost at once and code 17 two seconds later, with this entity
         // as the payload.
         MessageDispatcher.Instance().DispatchMessage(0.0001f, ID(), 239, 16, this, null, null);
         MessageDispatcher.Instance().DispatchMessage(2f, ID(), 239, 17, this, null, null);
     }

     public void initNavigationArray()
     {
         // Both war types currently get the same contents: bring-in {59, 57} and dismiss {86, 87,
         // 65}. Any other type keeps the previous arrays.
         switch (Zhengzhan.warType)
         {
             case WarType.Single:

                 BringInPkg = new int[] {59,57 };
                 BringInBackPgk = new int[] { 59,57 };

                 DissMissPkg = new int[] { 86,87,65 };
                 DissMissBackPgk = new int[] { 86,87,65 };

                 break;
             case WarType.More:

                 BringInPkg = new int[] { 59,57};
                 BringInBackPgk = new int[] { 59,57 };

                 DissMissPkg = new int[] { 86,87,65};
                 DissMissBackPgk = new int[] { 86,87,65 };

                 break;
         }



         _BringIn = new Dictionary<int, int[]>();
         _BringIn.Add(0, BringInPkg);


         _DissMiss = new Dictionary<int, int[]>();
         _DissMiss.Add(0, DissMissPkg);


         _BringInBack = new Dictionary<int, int[]>();
         _BringInBack.Add(0, BringInBackPgk);


         _DissMissBack = new Dictionary<int, int[]>();
         _DissMissBack.Add(0, DissMissBackPgk);
     }

}
