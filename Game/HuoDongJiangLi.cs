/*
 * Runs a reward panel with a text label and a claim button whose sprite switches between unclaimed
 * and claimed textures. Tapping claim sends ACTION_ID_HUODONGJIANGLI. HuoDongJiangLi_Global
 * handles the replies, updating the button and the player's totals. The close button shuts the
 * whole window through HuoDongFrame.instance.
 */
using System.Collections.Generic;
using UnityEngine;
public class HuoDongJiangLi : BaseGameEntity
{
    private StateMachine<HuoDongJiangLi> mStateMachine;
        [HideInInspector]
        public int panelType;
        public UIButton _lingquBtn;
        public SimpleSprite _lingquSprite;
        public Texture2D _weilingquPicture;
        public Texture2D _yilingquPicture;
        public SpriteText _huodongText;
        public UIButton _closeBtn;
    // Use this for initialization
    void Start ()
    {
        mStateMachine = new StateMachine<HuoDongJiangLi>(this);
        SetID((int)ENTITY_ID.ENTITY_ID_HUODONGJIANGLI);
        mStateMachine.SetGlobalStateState(HuoDongJiangLi_Global.Instance());
        mStateMachine.SetCurrentState(HuoDongJiangLi_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

        _closeBtn.SetValueChangedDelegate(CloseDel);
        _lingquBtn.SetValueChangedDelegate(LingquDel);
        // Shows the unclaimed texture until a message sets the real status.
        this._lingquSprite.renderer.material.mainTexture = this._weilingquPicture;
    }

    private void CloseDel(IUIObject obj)
    {
        // Depends on HuoDongFrame.Awake having already set the static instance.
        HuoDongFrame.instance.TakeOut();
    }


    // Update is called once per frame
    void Update ()
    {
        mStateMachine.SMUpdate();
	}
    public StateMachine<HuoDongJiangLi> GetFSM()
    {
        return this.mStateMachine;
    }
    public override bool HandleMessage(Telegram telegram)
    {
        return this.mStateMachine.HandleMessage(telegram);
    }
    /// <summary>
    /// Detaches itself before sending, so later taps send nothing until the global state reattaches
    /// it for an unclaimed reward.
    /// </summary>
    public void LingquDel(IUIObject obj)
    {
        this._lingquBtn.RemoveValueChangedDelegate(LingquDel);
        this.panelType = 0x2f;
        this.Navigation();
    }

    [HideInInspector]
    public void Navigation()
    {
        this.initNavigationArray();
        switch (this.panelType)
        {
            case 0x2f:
                ClientToServer.m_instance.CmdToServer((int)ENTITY_ID.ENTITY_ID_HUODONGJIANGLI, (int)ACTION_ID.ACTION_ID_HUODONGJIANGLI);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Only 0x2f has a case, and its arrays are one-element arrays holding 0. The maps are rebuilt
    /// under key 0 on every call.
    /// </summary>
    public void initNavigationArray()
    {
        switch (this.panelType)
        {
            case 0x2f:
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
