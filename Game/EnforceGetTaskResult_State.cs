    /*
     * Drives one forced tutorial step for a NewUserTask state machine. Each update, once the first
     * cached task state, the task-get flag or the book-back flag is set, it spawns a reminder
     * object and slides it toward a fixed point. It then uses the reminder button's Data value as
     * a step counter, advanced by the two click callbacks. The path is: arrive and wait for a
     * click, wait for the main task panel, slide to a second point, wait for a click, then switch
     * to SendToServer. All of this progress sits in fields of the shared singleton.
     */
    using UnityEngine;

public class EnforceGetTaskResult : State<NewUserTask>
{
    /// <summary>
    /// Created lazily by Instance(); every field below lives on this one object, so values carry
    /// across entries into the state.
    /// </summary>
    static EnforceGetTaskResult m_instance;

    /// <summary>
    /// Saved in Enter because the button callbacks receive only the UI object, not the entity.
    /// </summary>
    NewUserTask _NewUserTask;

    UIButton _taskRemindButton = null;
    Transform _transform;
    Vector3 _destPostion;
    float speed;
    /// <summary>
    /// Set once the current leg's arrival has been handled, so the animation starts only once;
    /// cleared in Task_Main_Panel for the second leg.
    /// </summary>
    bool IsAnim;
    SimpleSprite _sprite;
    Vector3 _tempVector3;

    public EnforceGetTaskResult()
    {
    }

    /// <summary>
    /// Returns the EnforceGetTaskResult singleton.
    /// </summary>
    public static EnforceGetTaskResult Instance()
    {
        if (null == m_instance)
        {
            m_instance = new EnforceGetTaskResult();
        }

        return m_instance;
    }

    /// <summary>
    /// Called when transitioning into this state
    /// </summary>
    /// <param name="entityType">The entity.</param>
    public override void Enter(NewUserTask entityType)
    {
        // The callbacks below read this reference, so Enter must run before any button click is
        // handled.
        _NewUserTask = entityType;
        Debug.LogWarning("开始执行强制操作了。。。。");

        base.Enter(entityType);
    }

    /// <summary>
    /// Executed during the update cycle, while this state is the entity's current state
    /// </summary>
    /// <param name="entityType">The entity.</param>
    public override void Execute(NewUserTask entityType)
    {
        // With an empty cache there is no state to index, so the step waits.
        if (GameDatas.tServerUserData.taskInfoStateCaches.Count == 0)
        {
            return;
        }
        TaskState _TaskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches[0];
        Debug.LogWarning(" _TaskState.taskState "+ _TaskState.taskState + " TaskInfo.TaskGetResucess " + TaskInfo.TaskGetResucess + " TaskRemind.IsBookBack" + TaskRemind.IsBookBack);
        // The step continues when any one of the three flags is true.
        if (!_TaskState.taskState && !TaskInfo.TaskGetResucess && !TaskRemind.IsBookBack)
        {
            return;
        }

        // The reminder is built only once; later updates go straight to the movement logic.
        if (entityType._taskRemindObject == null)
        {
            entityType._taskRemindObject = entityType._cloneTaskRemind(new Vector3(0f, 0F, -24), Quaternion.identity);

            _transform = entityType._taskRemindObject.transform;
            _taskRemindButton = entityType._taskRemindObject.GetComponentInChildren<UIButton>();
            Quaternion tRotate = Quaternion.AngleAxis(180, UnityEngine.Vector3.up);

            _sprite = _transform.GetComponentInChildren<SimpleSprite>();
            _sprite.transform.rotation = tRotate;

            // Puts the button 48 units to the right of the sprite and 24 units lower on z.
            _taskRemindButton.transform.position = new Vector3(_sprite.transform.position.x + 48.0f, _sprite.transform.position.y, _sprite.transform.position.z + -24.0f);

            // Data stores the step number; 22 marks the first slide.
            _taskRemindButton.Data = 22;

            _destPostion = new Vector3(53.7728f, 60.47433f, -24f);
            speed = 8f;

            IsAnim = false;
        }

        if (_taskRemindButton != null)
        {
            if ((int)_taskRemindButton.Data == 22)
            {
                // Each frame the object covers a fraction deltaTime*speed of the remaining gap,
                // about 8/60 ≈ 0.13 at 60 fps. It eases in and never exactly lands, so the check
                // below uses a distance under 1 as arrival.
                _transform.position = Vector3.Lerp(_transform.position, _destPostion, Time.deltaTime * speed);

                if (Vector3.Distance(_transform.position, _destPostion) < 1f && !IsAnim)
                {

                    taskAim tTempScript = _transform.GetComponent<taskAim>();
                    tTempScript.StartAnim();

                    // 24 means the object has arrived and is waiting for a click on the reminder
                    // button.
                    _taskRemindButton.Data = 24;
                    _taskRemindButton.SetValueChangedDelegate(taskRemindButton);
                    IsAnim = true;
                }
            }
            else if ((int)_taskRemindButton.Data == 26)
            {
                // The second slide holds still while the reminder panel is transitioning.
                if (!entityType._TaskRemind_Panel.IsTransitioning)
                {
                    _transform.position = Vector3.Lerp(_transform.position, _destPostion, Time.deltaTime * speed);

                    if (Vector3.Distance(_transform.position, _destPostion) < 1f && !IsAnim)
                    {
                        taskAim tTempScript1 = _transform.GetComponent<taskAim>();
                        tTempScript1.StartAnim();
                        _taskRemindButton.Data = 27;
                        _taskRemindButton.SetValueChangedDelegate(taskRemindButton);

                        IsAnim = true;
                    }
                }
            }
        }
        base.Execute(entityType);
    }

    /// <summary>
    /// Called when transitioning from a state
    /// </summary>
    /// <param name="entityType">The entity.</param>
    public override void Exit(NewUserTask entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Handle incoming telegrams
    /// </summary>
    /// <param name="entityType">The entity.</param>
    /// <param name="telegram">The telegram.</param>
    /// <returns>true if the telegram has been processed.</returns>
    public override bool OnMessage(NewUserTask entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

    /// <summary>
    /// At step 24, a click hands control to the main task panel by moving to 25. At step 27, a
    /// click leaves the state, taps the reward button and destroys the reminder.
    /// </summary>
    public void taskRemindButton(IUIObject obj)
    {
        UIButton temp = obj as UIButton;
        if ((int)temp.Data == 24)
        {
            _NewUserTask._taskRemindBtn.SetToggleState("ShowPrimary");
            _taskRemindButton.Data = 25;
            _NewUserTask._Task_Main_Panel.AddValueChangedDelegate(Task_Main_Panel);
            _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
        }
        else if ((int)temp.Data == 27)
        {
            _NewUserTask.GetFSM().ChangeState(SendToServer.Instance());
            _taskRemindButton.Data = 21;

            // Simulates a tap on the reward button, so the player does not need to press it.
            GameTools.AutoTap(_NewUserTask._Tak_Reaw_Btn);
            _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);

            _NewUserTask.GameDestroy(_NewUserTask._taskRemindObject.gameObject);
        }

        
    }

    /// <summary>
    /// Runs when the main task panel changes. It stops the animation, moves to step 26 with a new
    /// destination, and unhooks both handlers so Execute's step-26 branch drives the second slide.
    /// </summary>
    public void Task_Main_Panel(IUIObject obj)
    {
        taskAim tTempScript = _transform.GetComponent<taskAim>();
        tTempScript.StopAnim();

        _taskRemindButton.Data = 26;
        _NewUserTask._Task_Main_Panel.RemoveValueChangedDelegate(Task_Main_Panel);

        _destPostion = new Vector3(99.98985f, -111.41068f, -24f);

        _taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
        IsAnim = false;

    }


}
