/*
 * Runs a nine-sector prize wheel. The start button sends ACTION_ID_CMD_CHANGED, disables itself
 * and tells the window to lock its tabs, and InitZhuanPan then starts a spin toward a given
 * sector. FixedUpdate speeds the pointer up at a constant rate to v_max and works out a braking
 * distance that ends in that sector. It slows the pointer until its speed drops below v_min, then
 * unlocks the controls, credits the prize and shows a dialog. SetZhuanPanInfo fills the points
 * text, draw count, exchange text and prize labels from a byte packet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class ZhuanPan : BaseGameEntity
{
    private StateMachine<ZhuanPan> mStateMachine;
        [HideInInspector]
        public int panelType;
        public UIButton _startBtn;
        public SimpleSprite[] sbgs;
        public GameObject zhizhenPoint;
        public SimpleSprite[] goodsSprites;
        public SpriteText[] goodsLabels;
        public SpriteText jifenbangxinxi;
        [HideInInspector]
        public int jifenNumber;
        [HideInInspector]
        public int choujiangCount;
        public SpriteText jifenduihuanxinxi;


        /// <summary>
        /// FixedUpdate does nothing while this is false.
        /// </summary>
        public bool isMove;
        /// <summary>
        /// False while speeding up, true while braking.
        /// </summary>
        private bool isJian;
        private int _value;
        /// <summary>
        /// Peak speed in degrees per FixedUpdate step. With a0 at 0.2 it is reached at step 250,
        /// since 0.2 × 250 = 50.
        /// </summary>
        private float v_max = 50f;
        private float speed;
        private float errorValue;
        private float t_min;
        private float t_max = 250f;
        private float t_change;
        /// <summary>
        /// Degrees turned so far in the current spin.
        /// </summary>
        private float s0;
        /// <summary>
        /// Braking distance in degrees, computed at the step where v_max is reached.
        /// </summary>
        private float s1;
        private float a0 = 0.2f;
        private float currentSpeed;
        private int addEulerAnglesValue;
        /// <summary>
        /// Keeps its default of 0, so braking ends once the speed goes negative.
        /// </summary>
        private float v_min;
        /// <summary>
        /// Target sector from 1 to 9, matching goodsLabels[0..8] and Num1..Num9.
        /// </summary>
        private int receiverValue;
        private DB_GR_BACK_SEEIFTPOINT seeiftpoint;

    // Use this for initialization
    void Start ()
    {
        mStateMachine = new StateMachine<ZhuanPan>(this);
        SetID((int)ENTITY_ID.ENTITY_ID_ZHUANPAN);
        mStateMachine.SetGlobalStateState(ZhuanPan_Global.Instance());
        mStateMachine.SetCurrentState(ZhuanPan_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
        _startBtn.SetValueChangedDelegate(StartDel);
        InitSBGS();

        this.seeiftpoint = new DB_GR_BACK_SEEIFTPOINT();
    }


    private void StartDel(IUIObject obj)
    {
        this.panelType = 50;
        this.Navigation();
    }

    /// <summary>
    /// Resets the motion values and starts a spin. errorValue stores 360 minus the pointer's
    /// current z so that it can be subtracted from the braking distance.
    /// </summary>
    public void InitZhuanPan(int _receiverValue)
    {
        Debug.Log("接收到的receivevalue ： " + _receiverValue);
        this.errorValue = 360 - this.zhizhenPoint.transform.localEulerAngles.z;
        this.receiverValue = _receiverValue;
        this.isMove = true;
        this.t_change = 0;
        this.a0 = 0.2f;
        this.isJian = false;
        this.s0 = 0;
    }

    public void InitSBGS()
    {
        this.zhizhenPoint.transform.localEulerAngles = Vector3.zero;
        for (int i = 0; i < this.sbgs.Length; i++)
        {
            this.sbgs[i].Color = Color.clear;
        }
    }
    /// <summary>
    /// The draw count comes from integer division by 100, so 350 points shows 3 draws.
    /// </summary>
    public void SetJiFenBangInfo(int _jifenNumber, int _choujiangCount)
    {
        this.jifenbangxinxi.Text = "[#00FFFF]我的积分总数 : [#FFFF00]" + _jifenNumber
                                 + "[#]\n[#00FFFF]每次抽奖需要 : [#00FF00]100积分[#]\n[#00FFFF]剩余抽奖次数 : [#FF0000]" + _choujiangCount + "[#]";
    }

    /// <summary>
    /// Resets the highlights and pointer, then decodes the packet. GiftName is read as UTF-16, '*'
    /// and '&amp;' become colour tags, and '@' splits it into lines. The lines are appended to the
    /// label's existing text, so each call adds another block.
    /// </summary>
    public void SetZhuanPanInfo(byte[] _bytes)
    {
        this.InitSBGS();
        seeiftpoint = (DB_GR_BACK_SEEIFTPOINT)GameTools.BytesToStruct(_bytes, typeof(DB_GR_BACK_SEEIFTPOINT));
        jifenNumber = (int)this.seeiftpoint.dwPointNum;
        choujiangCount = jifenNumber / 100;
        this.SetJiFenBangInfo(jifenNumber, choujiangCount);
        string hasChangeGet = GameTools.CstringZero(System.Text.UnicodeEncoding.Unicode.GetString(this.seeiftpoint.GiftName));
        hasChangeGet = hasChangeGet.Replace("*", "[#FFFF00]");
        hasChangeGet = hasChangeGet.Replace("&", "[#EE3B3B]");
        string[] changeGetStringArr = hasChangeGet.Split('@');
        this.jifenduihuanxinxi.Text += ":\n";
        foreach (string changeString in changeGetStringArr)
        {
            this.jifenduihuanxinxi.Text += changeString + "\n";
        }
        // Label i shows Num(i+1), and FixedUpdate reads these labels back for the prize dialog.
        goodsLabels[0].Text = "" + this.seeiftpoint.Num1;
        goodsLabels[1].Text = "" + this.seeiftpoint.Num2;
        goodsLabels[2].Text = "" + this.seeiftpoint.Num3;
        goodsLabels[3].Text = "" + this.seeiftpoint.Num4;
        goodsLabels[4].Text = "" + this.seeiftpoint.Num5;
        goodsLabels[5].Text = "" + this.seeiftpoint.Num6;
        goodsLabels[6].Text = "" + this.seeiftpoint.Num7;
        goodsLabels[7].Text = "" + this.seeiftpoint.Num8;
        goodsLabels[8].Text = "" + this.seeiftpoint.Num9;
    }

    // Update is called once per frame
    void Update ()
    {
        mStateMachine.SMUpdate();
	}
    /// <summary>
    /// Speeds are in degrees per fixed step. Each step does one of three things: starts braking,
    /// ends the spin, or rotates the pointer by currentSpeed and adds that to s0. It then lights
    /// the sector under the pointer and advances t_change.
    /// </summary>
    void FixedUpdate()
    {
        if (this.isMove)
        {
            if (this.isJian)
            {
                this.currentSpeed = this.v_max + this.a0 * this.t_change;
            }
            else
            {

                this.currentSpeed = this.a0 * this.t_change;
            }
            if (this.currentSpeed >= this.v_max)
            {
                Debug.Log("s0 _start : " + this.s0);
                // Random.Range with int arguments excludes the upper bound, giving 10 to 29, an
                // offset that stays inside the 40-degree sector.
                this.addEulerAnglesValue = UnityEngine.Random.Range(10, 30);
                // s0 + s1 works out to 2·(s0 − s0 mod 360) + 720 + (receiverValue − 1)·40 + offset
                // − errorValue. The first two terms are whole turns, so the spin ends at the
                // sector's angle. Example: reaching v_max at step 250 gives s0 = 6225 and s0 mod
                // 360 = 105, so this adds 510. Sector 3 with offset 15 then gives s1 = 6830 −
                // errorValue.
                this.s1 = this.s0 + (360.0f - ((this.s0 % 360f) * 2 - 360)) + (receiverValue - 1) * 40 + this.addEulerAnglesValue;
                this.s1 -= errorValue;
                // With a0 = 0.2 and t_change = 250, a0²·250·249 is about v_max², so this is about
                // −v_max² / (2·s1), the constant deceleration that stops after roughly s1 degrees.
                // For s1 = 6830 it comes to about −0.18.
                this.a0 = -this.a0 * this.a0 * t_change * (t_change - 1) / (2 * this.s1);

                this.isJian = true;
                Debug.Log("currentSpeed : " + this.currentSpeed);
                Debug.Log("s0 : " + this.s0);
                Debug.Log("addEulerAnglesValue : " + this.addEulerAnglesValue);
                Debug.Log("s1 : " + this.s1);
                Debug.Log("a0 : " + a0);
                Debug.Log("t_change_start : \t" + t_change);
                // Restarting the count makes the braking speed v_max + a0·t_change; neither this
                // step nor the stopping step rotates the pointer.
                this.t_change = 0;

            }
            else if (this.currentSpeed < this.v_min)
            {
                // The spin is over: the start button is unlocked, and HIDE tells the window to
                // re-enable its tabs.
                Debug.Log("t_change : " + t_change);
                this.isMove = false;
                this._startBtn.controlIsEnabled = true;
                MessageDispatcher.Instance().DispatchMessage(0.0001f,
                      (int)ENTITY_ID.ENTITY_ID_ZHUANPAN, (int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)MESSAGE_TYPES.MESSAGE_TYPES_HIDE, this, null, null);
                string _tempTypeString = string.Empty;

                // Sectors 1–3 credit gold (code 2), 4–6 stamina (code 6) and 7–9 silver (code 5),
                // each using the matching Num field. The dialog names the prize type and adds the
                // label's amount. Any other value credits nothing and shows an empty dialog.
                switch (this.receiverValue)
                {
                    case 1:
                        _tempTypeString = "获得金币" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 2, 0, (int)this.seeiftpoint.Num1 });
                        break;
                    case 2:
                        _tempTypeString = "获得金币" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 2, 0, (int)this.seeiftpoint.Num2 });
                        break;
                    case 3:
                        _tempTypeString = "获得金币" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 2, 0, (int)this.seeiftpoint.Num3 });
                        break;
                    case 4:
                        _tempTypeString = "获得精力" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 6, 0, (int)this.seeiftpoint.Num4 });
                        break;
                    case 5:
                        _tempTypeString = "获得精力" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 6, 0, (int)this.seeiftpoint.Num5 });
                        break;
                    case 6:
                        _tempTypeString = "获得精力" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 6, 0, (int)this.seeiftpoint.Num6 });
                        break;
                    case 7:
                        _tempTypeString = "获得银币" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 5, 0, (int)this.seeiftpoint.Num7 });
                        break;
                    case 8:
                        _tempTypeString = "获得银币" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 5, 0, (int)this.seeiftpoint.Num8 });
                        break;
                    case 9:
                        _tempTypeString = "获得银币" + this.goodsLabels[this.receiverValue - 1].Text;
                        this.UpdataViewUser(new int[3] { 5, 0, (int)this.seeiftpoint.Num9 });
                        break;
                    default:
                        Debug.Log("receiverValue : " + receiverValue);
                        Debug.Log("_tempTypeString : " + _tempTypeString);
                        break;
                }



                
                this.dialogue(0, _tempTypeString);
            }
            else
            {
                this.zhizhenPoint.transform.RotateAround(zhizhenPoint.transform.position, Vector3.back, currentSpeed);
                this.s0 += currentSpeed;
            }



            // The cast happens before dividing by 40, so z = 250 gives (int)110 / 40 = 2, which
            // lights sbgs[2].
            this._value = (int)(360.0f - this.zhizhenPoint.transform.localEulerAngles.z) / 40;
            for (int i = 0; i < this.sbgs.Length; i++)
            {
                if (i == this._value)
                {
                    this.sbgs[i].Color = Color.white;
                }
                else
                {
                    this.sbgs[i].Color = Color.clear;
                }
            }
            this.t_change++;
        }
    }

    public StateMachine<ZhuanPan> GetFSM()
    {
        return this.mStateMachine;
    }
    public override bool HandleMessage(Telegram telegram)
    {
        return this.mStateMachine.HandleMessage(telegram);
    }


        /// <summary>
        /// Only panelType 50 does anything. The request, the start-button lock and the BAIFANG
        /// message all happen together, and FixedUpdate undoes the last two when the spin ends.
        /// </summary>
        [HideInInspector]
        public void Navigation()
        {
            this.initNavigationArray();
            switch (this.panelType)
            {
                case 50:
                    ClientToServer.m_instance.CmdToServer((int)ENTITY_ID.ENTITY_ID_ZHUANPAN, (int)ACTION_ID.ACTION_ID_CMD_CHANGED);
                    this._startBtn.controlIsEnabled = false;
                    MessageDispatcher.Instance().DispatchMessage(0.0001f,
                                 (int)ENTITY_ID.ENTITY_ID_ZHUANPAN, (int)ENTITY_ID.ENTITY_ID_HUODONGFRAME, (int)MESSAGE_TYPES.MESSAGE_TYPES_BAIFANG, this, null, null);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The arrays are one-element arrays holding 0, and the maps are rebuilt under key 0 on
        /// every call.
        /// </summary>
        public void initNavigationArray()
        {
            switch (panelType)
            {
                case 50:
                    this.BringInPkg = new int[1];
                    this.DissMissPkg = new int[1];
                    this.BringInBackPgk = new int[1];
                    this.DissMissBackPgk = new int[1];
                    break;

                default:
                    break;
            }
            this._BringIn = new Dictionary<int, int[]>();
            this._BringIn.Add(0, this.BringInPkg);
            this._DissMiss = new Dictionary<int, int[]>();
            this._DissMiss.Add(0, this.DissMissPkg);
            this._BringInBack = new Dictionary<int, int[]>();
            this._BringInBack.Add(0, this.BringInBackPgk);
            this._DissMissBack = new Dictionary<int, int[]>();
            this._DissMissBack.Add(0, this.DissMissBackPgk);
        }

}
