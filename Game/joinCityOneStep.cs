/*
 * Opens the join-city guide by clearing the side prompts and waiting for the bottom bar to report
 * a change. It then moves the cursor to the world button and waits for the cursor's button to be
 * pressed before switching to joinCityTwoStep. isRun gates Execute until _bottomDel has set the
 * target, and IsAnim keeps the arrival work to one run per Enter.
 */
using UnityEngine;
#region 內聯

    public class joinCityOneStep : State<TaskRemind>//第一步骤
    {

        private static joinCityOneStep m_instance;

        Vector3 pos;//目标点

        TaskRemind _TaskRemind;

        UIButton btn;

        public GameObject cloneTextObj;

        public bool isRun;

        bool IsAnim=false;

        public joinCityOneStep() : base()
        {

        }
        public static joinCityOneStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new joinCityOneStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            IsAnim = false;
            Debug.Log("阶段ONE");
            _TaskRemind = entityType;
            // Execute returns early until _bottomDel sets pos, so the cursor does not move toward
            // a stale target.
            isRun = false;

            entityType._bottom.SetValueChangedDelegate(_bottomDel);

            entityType._leftButton.Hide(true);
            entityType._leftButtonSprite.Hide(true);
            entityType._leftText.Text = string.Empty;

            entityType._rightButton.Hide(true);
            entityType._rightButtonSprite.Hide(true);
            entityType._rightText.Text = string.Empty;
            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {
            if (!isRun)
            {
                return;
            }
            // Each frame closes Time.deltaTime * speed of the remaining gap, e.g. 0.02 s at speed
            // 10 closes 20%; Lerp clamps that factor at 1, which snaps straight to pos.
            entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime*entityType.speed);


            if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f)
            {
                if (!IsAnim)
                {
                    entityType._leftText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.JoinCity_One);
                    entityType.leftMgr.BringIn("_leftPanel");
                    // The button is looked up and subscribed only on arrival, so presses before
                    // then are not handled.
                    btn = entityType._Cursor.GetComponentInChildren<UIButton>();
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
            btn.RemoveValueChangedDelegate(buttonChange);
            base.Exit(entityType);
        }
         
        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {
            return base.OnMessage(entityType, telegram);

        }

        public void buttonChange(IUIObject obj)
        {

            // The bottom bar is unsubscribed here rather than in Exit, and the left panel is
            // dismissed before the state switch.
            _TaskRemind._bottom.RemoveValueChangedDelegate(_bottomDel);
            _TaskRemind.leftMgr.Dismiss();
            _TaskRemind.GetFSM().ChangeState(joinCityTwoStep.Instance());

        }

        public void _bottomDel(IUIObject obj)
        {
            pos = new Vector3(_TaskRemind._World_btn.transform.position.x, _TaskRemind._World_btn.transform.position.y, -160f);
            isRun = true;
        }
    }
    #endregion
