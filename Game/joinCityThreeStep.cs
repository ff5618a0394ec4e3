/*
 * Moves the guide cursor onto the _XuLinZhiZhou control and shows the JoinCity_Two prompt on
 * arrival. When the cursor's button is pressed, it sets up the building level-up view for that
 * world entry and switches to joinCityFourStep. Enter fixes the target at z -160 and clears the
 * side prompts, Execute glides the cursor and arms the button once, and buttonChange does the view
 * setup.
 */
using UnityEngine;
#region 內聯

    public class joinCityThreeStep : State<TaskRemind>//第三步骤
    {

        private static joinCityThreeStep m_instance;

        Vector3 pos;//目标点

        TaskRemind _TaskRemind;

        UIButton btn;

        public GameObject cloneTextObj;

        bool IsAnim=false;

        public joinCityThreeStep() : base()
        {

        }
        public static joinCityThreeStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new joinCityThreeStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            IsAnim = false;
            _TaskRemind = entityType;

            // The target is fixed once here from the control's current position; a later move of
            // the control is not followed.
            pos = new Vector3(entityType._XuLinZhiZhou.transform.position.x, entityType._XuLinZhiZhou.transform.position.y, -160f);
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
            entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);

            // Lerp advances a fraction Time.deltaTime * speed of the gap each frame, so the cursor
            // decelerates and this 1-unit check ends the glide. IsAnim stops the subscription and
            // animation from repeating every frame afterwards.
            if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f)
            {
                if (!IsAnim)
                {
                    btn = entityType._Cursor.GetComponentInChildren<UIButton>();
                    btn.SetValueChangedDelegate(buttonChange);//监听按钮
                    taskAim taskAim = entityType._Cursor.GetComponent<taskAim>();
                    taskAim.StartAnim();
                    entityType._leftText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.JoinCity_Two);
                    entityType.leftMgr.BringIn("_leftPanel");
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
            // The control's Data must hold a WORLD_INFO, since the cast throws otherwise. An ID of
            // 15 skips the panel setup and only updates the area sprite text and the state.
            _TaskRemind._BuildingLevelUp.baseWorldInfo=(WORLD_INFO)_TaskRemind._XuLinZhiZhou.Data;
            //升级界面的城镇
            if (_TaskRemind._BuildingLevelUp.baseWorldInfo.ID==15)
            {
            }
            else
            {
                // The bring-in list holds the two world panels; the dismiss and bring-back lists
                // each hold the single entry 1.
                _TaskRemind._BuildingLevelUp.BringInPkg = new int[] { (int)PANEL_FRAME.PAKNAME_WORLD, (int)PANEL_FRAME.PAKNAME_WORLD2 };//出现地图
                _TaskRemind._BuildingLevelUp.DissMissPkg = new int[] { 1 };//消失聊天
                _TaskRemind._BuildingLevelUp.BringInBackPgk = new int[] { 1 };//返回出现聊天
                
                
                // Each list is wrapped in a new dictionary under key 0, replacing any dictionaries
                // left by an earlier call.
                _TaskRemind._BuildingLevelUp._DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
                _TaskRemind._BuildingLevelUp._DissMiss.Add(0, _TaskRemind._BuildingLevelUp.DissMissPkg);
                
                _TaskRemind._BuildingLevelUp._BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
                _TaskRemind._BuildingLevelUp._BringInBack.Add(0, _TaskRemind._BuildingLevelUp.BringInBackPgk);
                
                
                _TaskRemind._BuildingLevelUp._BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
                _TaskRemind._BuildingLevelUp._BringIn.Add(0, _TaskRemind._BuildingLevelUp.BringInPkg);
                
                _TaskRemind._BuildingLevelUp.UpdataViewItem(NAVIGATION_MESSAGE.CHAT_DISMISS, new int[] { 30 });
                
                // The dismiss navigation runs before the bring-in, and the CHAT_DISMISS update
                // runs before both.
                _TaskRemind._BuildingLevelUp.ViewNavigation(NAVIGATION_MESSAGE.VIEW_DISMISS, _TaskRemind._BuildingLevelUp._DissMiss);
                _TaskRemind._BuildingLevelUp.ViewNavigation(NAVIGATION_MESSAGE.VIEW_BRINGIN, _TaskRemind._BuildingLevelUp._BringIn);
                
            }
            // Runs for every world entry, including ID 15, before the guide moves on and the left
            // panel is dismissed.
            _TaskRemind._BuildingLevelUp._Area_Sprite.SetAreaSpriteText(_TaskRemind._BuildingLevelUp.baseWorldInfo.ID);
            _TaskRemind.GetFSM().ChangeState(joinCityFourStep.Instance());
            _TaskRemind.leftMgr.Dismiss();
        }
    }
    #endregion
