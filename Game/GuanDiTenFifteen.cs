/*
 * Runs a scripted walkthrough of four resources, driven by a step code kept in the remind button's
 * Data. Enter builds the pointer and sets the code to -1, and a tap on the top bar sets it to 57.
 * On each frame, Execute eases the pointer or the background panel toward _destPostion until it is
 * within one unit, then shows an explanation panel and moves the code to a value that waits for a
 * tap. taskRemindButton handles those taps and sets the next target and code; the last tap
 * destroys the pointer and switches to GuanDiFiftenEnd.
 */
using UnityEngine;
public class GuanDiTenFifteen : State<NewUserTask>
{
    /// <summary>
    /// Shared through Instance, so _NewUserTask and the step fields belong to the last NewUserTask
    /// that entered.
    /// </summary>
    private static GuanDiTenFifteen m_instance;
    private NewUserTask _NewUserTask;
    private UIButton _taskRemindButton;
    private Transform _transform;
    private Vector3 _destPostion;
    private float speed;
    /// <summary>
    /// One-shot guard for each arrival: the 57, 59, 61 and 64 branches act only while it is false,
    /// and the 62 and 65 branches only while it is true. Each branch flips it, so its arrival work
    /// runs once.
    /// </summary>
    private bool IsAnim = false;
    private SimpleSprite _sprite;
    private Vector3 _tempVector3;
    private int IsStepSucess;
    private string foodStr = "粮食会补充战斗中英雄消耗的生命,是城池为您准备的后备物资,请尽量保证有足够的资源,否则英雄将会变得异常脆弱...";
    private string magicStr = "魔法会补充战斗中英雄消耗的魔法,是城池为您准备的后备物资,请尽量保证有足够的资源.";
    private string altarStr = "祭坛中可以用粮食来兑换魔法,领取系统每日奖励魔法,升级祭坛可以获得更高的魔法库存上限.";
    private string shopStr = "市场中可以进行粮食交易,升级市场可以获得更高的粮食库存上限.";
    #region 获取单例 

    public static GuanDiTenFifteen Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GuanDiTenFifteen();
        }
        return m_instance;
    }


    #endregion
    public override void Enter(NewUserTask entityType)
    {
        UnityEngine.Debug.Log("官邸15级别 开启教学....Begening");
        // Closes the level panel by simulating a tap before the walkthrough starts.
        GameTools.AutoTap(entityType._LevelClose_btn);
        _NewUserTask = entityType;
        entityType._taskRemindObject = entityType._cloneTaskRemind(new Vector3(0f, 0f, -24f), Quaternion.identity);
        _transform = entityType._taskRemindObject.transform;
        _sprite = _transform.GetComponentInChildren<SimpleSprite>();
        // A 180-degree turn about the x axis flips the pointer sprite vertically; step 61 later
        // restores the identity rotation.
        Quaternion tbX = Quaternion.AngleAxis(180, Vector3.right);
        _sprite = _transform.GetComponentInChildren<SimpleSprite>();
        _sprite.transform.rotation = tbX;
        _taskRemindButton = entityType._taskRemindObject.GetComponentInChildren<UIButton>();
        _taskRemindButton.transform.position = new Vector3(_sprite.transform.position.x - 24f, _sprite.transform.position.y + 24f, _sprite.transform.position.z + -24f);
        // -1 means waiting for the top bar; Execute returns at once until topListener replaces it.
        _taskRemindButton.Data = -1;
        speed = 8f;
        IsAnim = false;
        // Removed again when the first step arrives, and in Exit.
        entityType._top.AddValueChangedDelegate(topListener);
        entityType._taskRemindTextObject = entityType._cloneTaskRemindText(new Vector3(0, 0f, -24f), Quaternion.identity);
        entityType.IsHideTaskRemindText(true, string.Empty, new Vector3(0, 0, -24));
        // Both side panels start with hidden buttons and empty text, and only their text is filled
        // in by later steps.
        entityType._leftButton.Hide(true);
        entityType._leftButtonSprite.Hide(true);
        entityType._leftText.Text = string.Empty;
        entityType._rightButton.Hide(true);
        entityType._rightButtonSprite.Hide(true);
        entityType._rightText.Text = string.Empty;
        base.Enter(entityType);
    }
    public override void Execute(NewUserTask entityType)
    {
        if ((int)_taskRemindButton.Data == -1)
        {
            return;
        }

        if ((int)_taskRemindButton.Data == 57)
        {
            // Lerp moves the pointer by a fraction deltaTime * speed of the remaining gap each
            // frame. At 60 frames per second and speed 8 that is about 0.13 of the gap, so the
            // pointer never lands exactly and the check below uses a one-unit tolerance.
            _transform.position = Vector3.Lerp(_transform.position, _destPostion, Time.deltaTime * speed);
            if (Vector3.Distance(_transform.position, _destPostion) < 1 && !IsAnim)
            {
                entityType._leftText.Text = foodStr;
                entityType.leftMgr.BringIn("_leftPanel");
                // Unhooked here so further taps on the top bar cannot send the walkthrough back to
                // step 57.
                entityType._top.RemoveValueChangedDelegate(topListener);
                taskAim _taskAim = _transform.GetComponent<taskAim>();
                _taskAim.StartAnim();
                // The button now waits for a tap, and taskRemindButton's case 58 moves on to the
                // next target.
                _taskRemindButton.Data = 58;
                _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                IsAnim = true;
            }
        }
        else if ((int)_taskRemindButton.Data == 59)
        {
            _transform.position = Vector3.Lerp(_transform.position, _destPostion, Time.deltaTime * speed);
            if (Vector3.Distance(_transform.position, _destPostion) < 1 && !IsAnim)
            {
                entityType._leftText.Text = magicStr;
                entityType.leftMgr.BringIn("_leftPanel");
                taskAim _taskAim = _transform.GetComponent<taskAim>();
                _taskAim.StartAnim();
                _taskRemindButton.Data = 60;
                _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                IsAnim = true;
            }
        }
        else if ((int)_taskRemindButton.Data == 61)
        {
            // In this step the background panel moves instead of the pointer, scrolling the view
            // toward the _destPostion set by case 60.
            entityType._BgPanel.transform.position = Vector3.Lerp(entityType._BgPanel.transform.position, _destPostion, Time.deltaTime * speed);
            if (Vector3.Distance(entityType._BgPanel.transform.position, _destPostion) < 1 && !IsAnim)
            {
                // Once the scroll settles, the target becomes a point 6 units above the altar
                // button at the pointer's depth. The sprite is turned back upright and the button
                // shifted 48 units to its left.
                _taskRemindButton.Data = 62;
                _destPostion = new Vector3(entityType._Altar_btn.transform.position.x, entityType._Altar_btn.transform.position.y + 6f, -24f);
                speed = 8f;
                IsAnim = true;
                _sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
                _sprite.transform.rotation = Quaternion.identity;
                _taskRemindButton.transform.position = new Vector3(_sprite.transform.position.x - 48f, _sprite.transform.position.y, _sprite.transform.position.z + -24f);

            }
        }
        else if ((int)_taskRemindButton.Data == 62)
        {
            _transform.position = Vector3.Lerp(_transform.position, _destPostion, Time.deltaTime * speed);
            if (Vector3.Distance(_transform.position, _destPostion) < 1 && IsAnim)
            {
                entityType._leftText.Text = altarStr;
                entityType.leftMgr.BringIn("_leftPanel");
                _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                taskAim _taskAim = _transform.GetComponent<taskAim>();
                _taskAim.StartAnim();
                _taskRemindButton.Data = 63;
                _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                IsAnim = false;
            }
        }
        else if ((int)_taskRemindButton.Data == 64)
        {
            // Same scroll as step 61, toward the position set by case 63, and then the pointer is
            // retargeted to 6 units above the shop button.
            entityType._BgPanel.transform.position = Vector3.Lerp(entityType._BgPanel.transform.position, _destPostion, Time.deltaTime * speed);
            if (Vector3.Distance(entityType._BgPanel.transform.position, _destPostion) < 1 && !IsAnim)
            {
                _taskRemindButton.Data = 65;
                _destPostion = new Vector3(entityType._Shop_btn.transform.position.x, entityType._Shop_btn.transform.position.y + 6f, -24f);
                _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                speed = 8f;
                IsAnim = true;
            }
        }
        else if ((int)_taskRemindButton.Data == 65)
        {
            _transform.position = Vector3.Lerp(_transform.position, _destPostion, Time.deltaTime * speed);
            if (Vector3.Distance(_transform.position, _destPostion) < 1 && IsAnim)
            {
                // The shop text goes to the right panel, unlike the earlier steps, which use the
                // left one; case 66 dismisses it.
                entityType._rightText.Text = shopStr;
                entityType.rightMgr.BringIn("_rightPanel");
                taskAim _taskAim = _transform.GetComponent<taskAim>();
                _taskAim.StartAnim();
                _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                _taskRemindButton.Data = 66;
                IsAnim = false;
            }
        }
        base.Execute(entityType);
    }
    public override void Exit(NewUserTask entityType)
    {
        // Unhooks the top-bar listener, which is still attached if the walkthrough is left before
        // step 57 arrives.
        _NewUserTask._top.RemoveValueChangedDelegate(topListener);
        base.Exit(entityType);
    }

    public override bool OnMessage(NewUserTask entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
    #region 监听Button

    public void taskRemindButton(IUIObject obj)
    {
        // The control's Data is read as the current step; codes other than 58, 60, 63 and 66 fall
        // through the switch and change nothing.
        UIButton _control = (UIButton)obj;
        int _TaskId = (int)_control.Data;
        switch (_TaskId)
        {
            case 58:
                _NewUserTask.IsHideTaskRemindText(true, string.Empty, new Vector3(0f, 0f, -24f));
                _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
                taskAim _taskAim_food = _transform.GetComponent<taskAim>();
                _taskAim_food.StopAnim();
                // Execute resumes from whatever value this constant holds, so it has to match one
                // of Execute's branch codes for the walkthrough to keep moving.
                _taskRemindButton.Data = TASK_MASK.TASKSEVEN_MOVE_MOGIC;
                _destPostion = new Vector3(-170.1833f, 118.2448f, -24f);
                // The next leg runs at the slower speed 5.5 instead of 8.
                speed = 5.5f;
                IsAnim = false;
                _NewUserTask.leftMgr.Dismiss();
                break;
            case 60:
                _NewUserTask.IsHideTaskRemindText(true, string.Empty, new Vector3(0f, 0f, -24f));
                _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
                taskAim _taskAim_magic = _transform.GetComponent<taskAim>();
                _taskAim_magic.StopAnim();
                _taskRemindButton.Data = TASK_MASK.TASKSEVEN_MOVE_JITAN;
                _destPostion = new Vector3(46.42857f, 41.00469f, _NewUserTask._BgPanel.transform.position.z);
                speed = 5.5f;
                IsAnim = false;
                _NewUserTask.leftMgr.Dismiss();
                break;
            case 63:
                _NewUserTask.IsHideTaskRemindText(true, string.Empty, new Vector3(0f, 0f, -24f));
                _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
                taskAim _taskAim_jitan = _transform.GetComponent<taskAim>();
                _taskAim_jitan.StopAnim();
                _taskRemindButton.Data = TASK_MASK.TASKSEVEN_MOVE_SHICHANG;
                _destPostion = new Vector3(75f, 122f, _NewUserTask._BgPanel.transform.position.z);
                speed = 5.5f;
                IsAnim = false;
                _NewUserTask.leftMgr.Dismiss();
                break;
            case 66:
                _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
                // Destroys the pointer and its text before handing over to the closing state.
                _NewUserTask.GameDestroy(_NewUserTask._taskRemindObject.gameObject);
                _NewUserTask.GameDestroyText(_NewUserTask._taskRemindTextObject.gameObject);
                _NewUserTask.GetFSM().ChangeState(GuanDiFiftenEnd.Instance());
                _NewUserTask.rightMgr.Dismiss();
                break;
        }
    }
    #endregion


    #region 监听上面菜单栏
    public void topListener(IUIObject obj)
    {
        // Any change on the top bar starts the first step, aiming the pointer at a fixed screen
        // point at speed 8.
        _taskRemindButton.Data = 57;
        _destPostion = new Vector3(-267.7285f, 140.3671f, -24f);
        speed = 8f;
        IsAnim = false;
    }

    #endregion
}
