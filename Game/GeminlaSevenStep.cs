/*
 * Leads the player back out after the gem inlay. Enter creates a hint with the Geminla_Five text
 * and aims the cursor just left of the back button. Each Execute eases the cursor toward that
 * point. On the first arrival it grows the hint, plays the cursor's taskAim animation and starts
 * listening for clicks. A click switches to GeminlaEndStep, and Exit removes the hint and the
 * listener and runs the back navigation.
 */
using UnityEngine;
#region 內聯

    /// <summary>
    /// Step that points the player at the back button after the inlay.
    /// </summary>
    public class GeminlaSevenStep : State<TaskRemind>//宝石镶嵌步骤
    {

        private static GeminlaSevenStep m_instance;

        TaskRemind _TaskRemind;

        UIButton btn;
        public Vector3 pos;//目标点
        public GameObject cloneTextObj;

        /// <summary>
        /// Reset in Enter because the singleton keeps its fields between visits; it makes the
        /// arrival actions run once per visit.
        /// </summary>
        bool IsAnim=false;

        public GeminlaSevenStep() : base()
        {

        }
        public static GeminlaSevenStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new GeminlaSevenStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            IsAnim = false;
            _TaskRemind = entityType;
            // The cursor's own child button receives the clicks, and Exit relies on btn having
            // been set here.
            btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            // A 15-unit left offset keeps the cursor beside the back button rather than on it.
            pos = new Vector3(entityType._GeminlaBackButton.transform.position.x-15, entityType._GeminlaBackButton.transform.position.y, _TaskRemind._Cursor.transform.position.z);

            cloneTextObj = entityType.InstantiateObj();//初始化手指
            cloneTextObj.transform.localScale = Vector3.zero;
            cloneTextObj.transform.position = new Vector3(188.0975f, 180.9817f, -144.0032f);
            SpriteText spriteText = cloneTextObj.GetComponentInChildren<SpriteText>();
            spriteText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Geminla_Five);
            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {
            // The cursor moves a fixed fraction of the remaining gap each frame. For example, at
            // 60 fps with speed 6 that is 10% per frame, so it never lands exactly and arrival is
            // tested as a distance under 1.
            entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);


            if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f)
            {
                if (!IsAnim)
                {
                    GameTools.DoAnimation(cloneTextObj, 1f, 0f);//＋1、收缩＋0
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
            // Removing the listener here also covers leaving before arrival, when it was never
            // added.
            btn.RemoveValueChangedDelegate(buttonChange);
            // Navigation back runs in Exit, so it happens whenever the state is left, not only on
            // click.
            entityType._viewNavtion.GeminlaBackNavigation();
            entityType.DestroyGameObject(null);
            base.Exit(entityType);
        }

        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {
            return base.OnMessage(entityType, telegram);
        }

        public void buttonChange(IUIObject obj)
        {
            // The click performs no navigation itself; it only switches to the end state.
            _TaskRemind.GetFSM().ChangeState(GeminlaEndStep.Instance());
        }
    }
#endregion
