/*
 * Moves the guide cursor to the attribute slot chosen by the player's occupation, waits for the
 * cursor's button to be pressed, then sends the inlay request and advances to GeminlaSevenStep.
 * Enter picks the target and hole index and spawns the hint text. Execute glides the cursor each
 * frame and arms the button once on arrival. buttonChange builds the request from the item id and
 * bag position that GeminlaThreeStep left in _itemSave.
 */
using UnityEngine;
#region 內聯

    public class GeminlaSixStep : State<TaskRemind>//合成宝石 去升级界面服用按钮按下
    {

        private static GeminlaSixStep m_instance;

        TaskRemind _TaskRemind;

        UIButton btn;

        public Vector3 pos;//目标点

        public int HoleIndex;//孔位置
        public byte cbItemPos;//装备被服用的位置
        public int eqid;//装备ID

        public GameObject cloneTextObj;

        bool IsAnim=false;
        public GeminlaSixStep() : base()
        {

        }
        public static GeminlaSixStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new GeminlaSixStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            IsAnim = false;
            _TaskRemind = entityType;
            btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            int _occupationId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            #region 职业
            // Occupations 1, 2 and 6 target _Liliang with hole 0, and 3 to 5 target _ZhiLi with
            // hole 1. Any other value leaves pos and HoleIndex as an earlier Enter set them,
            // because the instance is shared. The cursor's own z is kept so it moves only in x and
            // y.
            switch (_occupationId)
            {
                case 1:
                case 2:
                case 6:
                    pos = new Vector3(_TaskRemind._Liliang.transform.position.x, _TaskRemind._Liliang.transform.position.y, _TaskRemind._Cursor.transform.position.z);
                    HoleIndex = 0;
                    break;
                case 3:
                case 4:
                case 5:
                    pos = new Vector3(_TaskRemind._ZhiLi.transform.position.x, _TaskRemind._ZhiLi.transform.position.y, _TaskRemind._Cursor.transform.position.z);
                    HoleIndex = 1;
                    break;

            }
            #endregion

            cloneTextObj = entityType.InstantiateObj();//初始化手指
            // Scale starts at zero so the text stays invisible until GameTools.DoAnimation plays
            // on arrival.
            cloneTextObj.transform.localScale = Vector3.zero;
            cloneTextObj.transform.position = new Vector3( 15.2781f,-58.27481f, -144.0032f );
            SpriteText spriteText = cloneTextObj.GetComponentInChildren<SpriteText>();
            spriteText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Geminla_Four);
            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {
            // Lerp covers a fraction Time.deltaTime * speed of the remaining gap each frame, e.g.
            // 0.02 s at speed 5 closes 10% per frame, so the cursor slows as it nears pos and the
            // 1-unit check below ends the approach.
            entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);

            if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f)
            {
                if (!IsAnim)
                {
                    GameTools.DoAnimation(cloneTextObj,1f,0);//＋1、收缩＋0
                    btn.SetValueChangedDelegate(buttonChange);//监听按钮
                    taskAim taskAim = entityType._Cursor.GetComponent<taskAim>();
                    taskAim.StartAnim();
                    IsAnim = true;
                }

            }
            base.Execute(entityType);
        }

        public override void Exit(TaskRemind entityType)
        {
            entityType.DestroyGameObject(cloneTextObj);
            btn.RemoveValueChangedDelegate(buttonChange);
            base.Exit(entityType);
        }

        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {
            return base.OnMessage(entityType, telegram);
        }

        public void buttonChange(IUIObject obj)
        {
            _TaskRemind._Geminla.cmd_gr_RequestInlay = new CMD_GR_RequestInlay();
            _TaskRemind._Geminla.cmd_gr_RequestInlay.dwEquipId = (uint)_TaskRemind._itemSave._slelect_itemId;
            _TaskRemind._Geminla.cmd_gr_RequestInlay.cbBagIndex = (byte)_TaskRemind._itemSave._slelect_itemPos;
            // Holes are sent one-based: HoleIndex 0 goes out as 1, and 1 as 2.
            _TaskRemind._Geminla.cmd_gr_RequestInlay.cbHoleIndex = (byte)(HoleIndex+1);
            _TaskRemind._Geminla.CmdToServer((int)SUB_C.SUB_GR_REQUEST_INLAY);
            _TaskRemind.GetFSM().ChangeState(GeminlaSevenStep.Instance());
        }
    }
    #endregion
