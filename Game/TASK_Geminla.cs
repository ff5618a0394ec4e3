/*
 * Two tutorial steps run in sequence on a TaskRemind state machine. The first step waits for a
 * change on _bottom, then glides the shared cursor toward _target_user and shows a hint label.
 * Clicking the cursor's button moves to GeminlaTwoStep, which waits for a change on
 * _Zhuang_Bei_Panel and then hands off to GeminlaThreeStep. Each step is a lazily created
 * singleton, so its fields survive between visits and Enter resets them.
 */
using UnityEngine;

public class GeminlaOneStep : State<TaskRemind> {
    static GeminlaOneStep m_instance;
    /// <summary>
    /// Target the cursor glides to. It is filled in by _bottomDel, not by Enter.
    /// </summary>
    Vector3 pos;
    TaskRemind _TaskRemind;
    public GameObject cloneTextObj;
    public bool isRun;
    /// <summary>
    /// Becomes true once the cursor has arrived, so the arrival block in Execute runs only once per
    /// visit.
    /// </summary>
    bool IsAnim;
    /// <summary>
    /// Returns the one shared instance and creates it on the first call. Every ChangeState to this
    /// step reuses that object and its leftover fields.
    /// </summary>
    public static GeminlaOneStep Instance() {
        if (m_instance == null) {
            m_instance = new GeminlaOneStep();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType) {
        IsAnim = false;
        cloneTextObj = entityType.InstantiateObj();
        // The label starts at zero scale and stays invisible until the arrival animation in
        // Execute scales it in.
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(-45.10913f, -126.5422f, -144.0032f);
        SpriteText textSp = cloneTextObj.GetComponentInChildren<SpriteText>();
        textSp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Geminla_One);
        Debug.Log("阶段One");
        isRun = false;
        _TaskRemind = entityType;
        // isRun stays false until this handler fires, so Execute does nothing until then.
        _TaskRemind._bottom.SetValueChangedDelegate(_bottomDel);
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        if (!isRun) return;
        // Each frame the cursor covers deltaTime*speed of the remaining gap. For example, 0.02*5 =
        // 0.1 moves it 10% closer, so it eases in but never lands exactly, which is why the test
        // below uses a 1-unit tolerance.
        entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);
        if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f && !IsAnim) {
            GameTools.DoAnimation(cloneTextObj,1f,0f);
            UIButton btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            // The click handler is attached only after arrival, so clicks during the glide do
            // nothing.
            btn.SetValueChangedDelegate(buttonChange);
            taskAim _taskAim = entityType._Cursor.GetComponent<taskAim>();
            _taskAim.StartAnim();
            IsAnim = true;
        }
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        // _bottomDel is detached here too, because buttonChange is not the only way this step can
        // end.
        entityType.DestroyGameObject(cloneTextObj);
        _TaskRemind._bottom.RemoveValueChangedDelegate(_bottomDel);
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }

    /// <summary>
    /// Unhooks itself before switching to GeminlaTwoStep, then saves through _itemSave and detaches
    /// _bottomDel.
    /// </summary>
    public void buttonChange(IUIObject obj) {
        UIButton btn = _TaskRemind._Cursor.GetComponentInChildren<UIButton>();
        btn.RemoveValueChangedDelegate(buttonChange);
        _TaskRemind.GetFSM().ChangeState(GeminlaTwoStep.Instance());
        _TaskRemind._itemSave.TaskSaveActorDel();
        _TaskRemind._bottom.RemoveValueChangedDelegate(_bottomDel);
    }

    public void _bottomDel(IUIObject obj) {
        // Keeps the cursor's own z, so only its x and y move toward the target.
        pos = new Vector3(_TaskRemind._target_user.transform.position.x, _TaskRemind._target_user.transform.position.y, _TaskRemind._Cursor.transform.position.z);      
        isRun = true;
    }
}


public class GeminlaTwoStep : State<TaskRemind> {
    static GeminlaTwoStep m_instance;
    TaskRemind _taskRemind;
    public static GeminlaTwoStep Instance() {
        if (m_instance == null) {
            m_instance = new GeminlaTwoStep();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType) {
        Debug.Log("阶段two");
        _taskRemind = entityType;
        // A change on _Zhuang_Bei_Panel is the only way forward from this step.
        entityType._Zhuang_Bei_Panel.SetValueChangedDelegate(zuangbeiChange);
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        entityType._Zhuang_Bei_Panel.RemoveValueChangedDelegate(zuangbeiChange);
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }

    /// <summary>
    /// Releases the screen lock before moving on to GeminlaThreeStep.
    /// </summary>
    public void zuangbeiChange(IUIObject obj) {   
        _taskRemind.closeScreenLock();
        _taskRemind.GetFSM().ChangeState(GeminlaThreeStep.Instance());
    }
}
