/*
 * These steps make up the world-selection tutorial on a TaskRemind state machine. Step one glides
 * the cursor to _World_btn after _bottom changes; clicking it opens step two. Step two waits for
 * _World_Panel, then pins three clickable cursors and labels to map entries, and records the
 * chosen one in _CreateName. Step three turns that choice into a WORLD_INFO ID and calls
 * joinArnaCityLogic when it exits. Step four re-enables the map, waits for moveCityResult, and
 * guides the cursor to _World_BackButton; clicking it goes back and ends in the idle
 * selectWorldEndStep.
 */
using UnityEngine;

public class selectWorldOneStep : State<TaskRemind> {
    static selectWorldOneStep m_instance;

    Vector3 pos;
    TaskRemind _TaskRemind;
    /// <summary>
    /// The cursor's button is kept here so Exit can detach buttonChange from the same object it was
    /// attached to.
    /// </summary>
    UIButton btn;
    public GameObject cloneTextObj;
    /// <summary>
    /// isRun starts the glide once _bottom changes. IsAim makes the arrival block run only once.
    /// </summary>
    public bool isRun,IsAim;
    public static selectWorldOneStep Instance() {
        if (m_instance == null) {
            m_instance = new selectWorldOneStep();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType) {
        IsAim = false;
        isRun = false;
        _TaskRemind = entityType;
        // The handler is registered before the label is built. Its only effect is to set pos and
        // isRun, which Execute reads.
        entityType._bottom.SetValueChangedDelegate(_bottomDel);
        cloneTextObj = entityType.InstantiateObj();
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(253.1432f, -100.1644f, -144.0032f);
        SpriteText textSp = cloneTextObj.GetComponentInChildren<SpriteText>();
        textSp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.SelectWorld_One);
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        if (!isRun) return;
        // Eases toward pos by the fraction deltaTime*speed each frame. The arrival check below
        // needs the 1-unit tolerance because the cursor never lands exactly.
        entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);
        if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f && !IsAim) {
            GameTools.DoAnimation(cloneTextObj,1f,0f);
            btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            btn.SetValueChangedDelegate(buttonChange);
            taskAim _taskAim = entityType._Cursor.GetComponent<taskAim>();
            _taskAim.StartAnim();
            IsAim = true;
        }
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        entityType.DestroyGameObject(cloneTextObj);
        btn.RemoveValueChangedDelegate(buttonChange);
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }

    public void buttonChange(IUIObject obj) {
        // Moves to selectWorldTwoStep. Exit then destroys the label and detaches this handler.
        _TaskRemind.GetFSM().ChangeState(selectWorldTwoStep.Instance());
    }

    public void _bottomDel(IUIObject obj) {
        // Uses a fixed z of -160 rather than the button's own z, so the cursor stays at that
        // depth.
        pos = new Vector3(_TaskRemind._World_btn.transform.position.x, _TaskRemind._World_btn.transform.position.y, -160);
        isRun = true;
    }
}

public class selectWorldTwoStep : State<TaskRemind> {
    static selectWorldTwoStep m_instance;
    TaskRemind _TaskRemind;

    /// <summary>
    /// Buttons on the three pinned cursors. Each carries a country number in Data.
    /// </summary>
    UIButton[] _buttons;

    TaskAnimNoCollider weiGuo,wuGuo,shuGuo;

     public GameObject cloneTextObjWei,cloneTextObjWu,cloneTextObjShu;
    public static selectWorldTwoStep Instance() {
        if (m_instance == null) {
            m_instance = new selectWorldTwoStep();
        }

        return m_instance;
    }

    /// <summary>
    /// Hooks _World_Panel. The cursors and labels appear only when that panel reports a change.
    /// </summary>
    public override void Enter(TaskRemind entityType) {
        _TaskRemind = entityType;
        entityType._BuildingLevelUp.worldRadioNavigation();
        entityType._World_Panel.SetValueChangedDelegate(_World_Panel_Del);
        _TaskRemind.DestroyGameObject(null);
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        // Polls the flag each frame; selectCountryDel sets it when a pinned cursor is clicked.
        if (entityType._CreateName.isSelectCountry) {
            entityType.GetFSM().ChangeState(selectWorldThreeStep.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        entityType._World_Panel.RemoveValueChangedDelegate(_World_Panel_Del);
        _buttons = null;
        // Destroys every cursor created by instanceClone, then the animation components and labels
        // this step made.
        for (int i = 0; i < _TaskRemind._Cursors.Length; i++) {
            _TaskRemind.DestroyGameObject(_TaskRemind._Cursors[i].gameObject);
        }
        entityType.DestroyGameObject(weiGuo.gameObject);
        entityType.DestroyGameObject(wuGuo.gameObject);
        entityType.DestroyGameObject(shuGuo.gameObject);
        entityType.DestroyGameObject(cloneTextObjWei);
        entityType.DestroyGameObject(cloneTextObjWu);
        entityType.DestroyGameObject(cloneTextObjShu);
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }

    public void _World_Panel_Del(IUIObject obj) {
        // Turns off the six map controls so that only the pinned cursors receive clicks.
        // selectWorldFourStep turns them back on.
        _TaskRemind.closeScreenLock();
        _TaskRemind._map_BoBoCun.controlIsEnabled = false;
        _TaskRemind._map_ShouZhiChunQiaoBi.controlIsEnabled = false;
        _TaskRemind._map_XiaoMeng.controlIsEnabled = false;
        _TaskRemind._map_BackButton.controlIsEnabled = false;
        _TaskRemind._map_XuLinZhiZhou.controlIsEnabled = false;
        _TaskRemind._map_BeiFangZhiHai.controlIsEnabled = false;
        // The order here fixes the slots: 0 is _map_BoBoCun, 1 is _map_XiaoMeng and 2 is
        // _map_ShouZhiChunQiaoBi. Cursor, label and Data value all follow this order.
        Vector3[] pos = new Vector3[3];
        pos[0] = _TaskRemind._map_BoBoCun.transform.position;
        pos[1] = _TaskRemind._map_XiaoMeng.transform.position;
        pos[2] = _TaskRemind._map_ShouZhiChunQiaoBi.transform.position;
        // instanceClone fills _Cursors, and the code below reads indexes 0 to 2 from it, so it
        // needs at least three entries.
        _TaskRemind.instanceClone(pos);
        weiGuo = _TaskRemind._Cursors[0].GetComponentInChildren<TaskAnimNoCollider>();
        weiGuo.StartAnim();
        // Parenting each cursor to its map entry makes it move with that entry.
        _TaskRemind._Cursors[0].transform.parent = _TaskRemind._map_BoBoCun.transform;
        shuGuo = _TaskRemind._Cursors[1].GetComponentInChildren<TaskAnimNoCollider>();
        shuGuo.StartAnim();
        _TaskRemind._Cursors[1].transform.parent = _TaskRemind._map_XiaoMeng.transform;
        wuGuo = _TaskRemind._Cursors[2].GetComponentInChildren<TaskAnimNoCollider>();
        wuGuo.StartAnim();
        _TaskRemind._Cursors[2].transform.parent = _TaskRemind._map_ShouZhiChunQiaoBi.transform;

        cloneTextObjWei = _TaskRemind.InstantiateObj();
        cloneTextObjWei.gameObject.name = "cloneTextObjWei";
        cloneTextObjWei.transform.parent = _TaskRemind._map_BoBoCun.transform;
        cloneTextObjWei.transform.localScale = Vector3.zero;
        // Each label is placed at a fixed offset from its map entry's position. It stays at zero
        // scale until DoAnimation runs.
        cloneTextObjWei.transform.position = new Vector3(pos[0].x + 8.911621f, pos[0].y + 132.1581f, pos[0].z);
        SpriteText cloneWeiSp = cloneTextObjWei.GetComponentInChildren<SpriteText>();
        cloneWeiSp.Text = "[#ffffff]" + _TaskRemind.GetTaskText(TASK_TEXT.SelectWorld_Wei);
        GameTools.DoAnimation(cloneTextObjWei,1f,0f);

        cloneTextObjWu = _TaskRemind.InstantiateObj();
        cloneTextObjWu.gameObject.name = "cloneTextObjWu";
        cloneTextObjWu.transform.parent = _TaskRemind._map_ShouZhiChunQiaoBi.transform;
        cloneTextObjWu.transform.localScale = Vector3.zero;
        cloneTextObjWu.transform.position = new Vector3(pos[2].x + 42.80621f, pos[2].y + 125.149f, pos[2].z - 5);
        SpriteText cloneWuSp = cloneTextObjWu.GetComponentInChildren<SpriteText>();
        cloneWuSp.Text = "[#ffffff]" + _TaskRemind.GetTaskText(TASK_TEXT.SelectWorld_Wu);
        GameTools.DoAnimation(cloneTextObjWu,1f,0f);

        cloneTextObjShu = _TaskRemind.InstantiateObj();
        cloneTextObjShu.gameObject.name = "cloneTextObjShu";
        cloneTextObjShu.transform.parent = _TaskRemind._map_XiaoMeng.transform;
        cloneTextObjShu.transform.localScale = Vector3.zero;
        cloneTextObjShu.transform.position = new Vector3(pos[1].x, pos[1].y + 133.8511f, pos[1].z);
        SpriteText cloneShuSp = cloneTextObjShu.GetComponentInChildren<SpriteText>();
        cloneShuSp.Text = "[#ffffff]" + _TaskRemind.GetTaskText(TASK_TEXT.SelectWorld_Shu);
        GameTools.DoAnimation(cloneTextObjShu,1f,0f);

        // The array is sized to _Cursors.Length, but only the first three slots are filled.
        _buttons = new UIButton[_TaskRemind._Cursors.Length];
        _buttons[0] = _TaskRemind._Cursors[0].GetComponentInChildren<UIButton>();
        _buttons[0].SetValueChangedDelegate(selectCountryDel);
        // Data values 1, 2 and 3 match slots 0, 1 and 2. selectWorldThreeStep.Exit turns these
        // values into world IDs.
        _buttons[0].Data = 1;
        _buttons[1] = _TaskRemind._Cursors[1].GetComponentInChildren<UIButton>();
        _buttons[1].SetValueChangedDelegate(selectCountryDel);
        _buttons[1].Data = 2;
        _buttons[2] = _TaskRemind._Cursors[2].GetComponentInChildren<UIButton>();
        _buttons[2].SetValueChangedDelegate(selectCountryDel);
        _buttons[2].Data = 3;
    }

    public void selectCountryDel(IUIObject obj) {
        // Relies on Data having been set to an int in _World_Panel_Del. Setting isSelectCountry
        // after countryId makes Execute see a complete choice.
        UIButton _button = (UIButton)obj;
        int countryStr = (int)_button.Data;
        _TaskRemind._CreateName.countryId = countryStr;
        _TaskRemind._CreateName.isSelectCountry = true;
    } 
}
public class selectWorldThreeStep : State<TaskRemind> {
    static selectWorldThreeStep m_instance;
    TaskRemind _TaskRemind;
    public static selectWorldThreeStep Instance() {
        if (m_instance == null) {
            m_instance = new selectWorldThreeStep();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType) {
        _TaskRemind = entityType;
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        // isSelectCountry is already true when this step is entered, so this check passes on its
        // first Execute.
        if (entityType._CreateName.isSelectCountry) {
            entityType.GetFSM().ChangeState(selectWorldFourStep.Instance());
        }
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        // Maps the chosen country to a world ID: 1 gives 3, 2 gives 7, 3 gives 11, and any other
        // value leaves 0. For example, clicking slot 1 (Data 2) gives ID 7.
        int id = 0;
        switch (_TaskRemind._CreateName.countryId) {
            case 1:
                id = 3;
                break;
            case 2:
                id = 7;
                break;
            case 3:
                id = 11;
                break;
            default:
                break;
        }
        // A fresh WORLD_INFO holding only this ID is what joinArnaCityLogic reads from
        // baseWorldInfo.
        _TaskRemind._BuildingLevelUp.baseWorldInfo = new WORLD_INFO();
        _TaskRemind._BuildingLevelUp.baseWorldInfo.ID = id;
        _TaskRemind._BuildingLevelUp.joinArnaCityLogic();
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }
}
public class selectWorldFourStep : State<TaskRemind> {
    static selectWorldFourStep m_instance;
    TaskRemind _TaskRemind;
    Vector3 pos;
    UIButton btn;
    public GameObject cloneTextObj;
   bool IsAnim;
    public static selectWorldFourStep Instance() {
        if (m_instance == null) {
            m_instance = new selectWorldFourStep();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType) {
        IsAnim = false;
        // cloneCusor runs before btn is read, so btn is taken from the newly created cursor.
        entityType.cloneCusor();
        btn = entityType._Cursor.GetComponentInChildren<UIButton>();
        _TaskRemind = entityType;
        // Undoes the lock that selectWorldTwoStep placed on these six map controls.
        _TaskRemind._map_BoBoCun.controlIsEnabled = true;
        _TaskRemind._map_ShouZhiChunQiaoBi.controlIsEnabled = true;
        _TaskRemind._map_XiaoMeng.controlIsEnabled = true;
        _TaskRemind._map_BackButton.controlIsEnabled = true;
        _TaskRemind._map_XuLinZhiZhou.controlIsEnabled = true;
        _TaskRemind._map_BeiFangZhiHai.controlIsEnabled = true;
        cloneTextObj = entityType.InstantiateObj();
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(246.5487f, -106.7583f, -144.0032f);
        SpriteText textSp = cloneTextObj.GetComponentInChildren<SpriteText>();
        textSp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.SelectWorld_Two);
        // The target is fixed here on Enter, with the same -160 depth used in selectWorldOneStep.
        pos = new Vector3(entityType._World_BackButton.transform.position.x, entityType._World_BackButton.transform.position.y, -160);
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        // The cursor holds still until the server-side flag moveCityResult is true. After that it
        // glides and shows its hint as in selectWorldOneStep.
        if (GameDatas.tServerUserData.moveCityResult) {
            entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);
            if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f && !IsAnim) {
                GameTools.DoAnimation(cloneTextObj, 1f, 0f);
                // The button is hooked only after arrival. Exit removes it again.
                btn.SetValueChangedDelegate(buttonChange);
                IsAnim = true;
                taskAim _taskAim = entityType._Cursor.GetComponent<taskAim>();
                _taskAim.StartAnim();
            }
        }
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        entityType.DestroyGameObject(cloneTextObj);
        btn.RemoveValueChangedDelegate(buttonChange);
        entityType.DestroyGameObject(null);
        base.Exit(entityType);
    }

    public void buttonChange(IUIObject obj) {
        // Calls worldBack before the transition, then parks the machine in selectWorldEndStep.
        _TaskRemind._viewNavtion.worldBack();
        _TaskRemind.GetFSM().ChangeState(selectWorldEndStep.Instance());
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Terminal step. Each override only calls the base, and nothing here moves the machine further.
/// </summary>
public class selectWorldEndStep : State<TaskRemind> {
    static selectWorldEndStep m_instance;

    TaskRemind _TaskRemind;
    public static selectWorldEndStep Instance() {
        if (m_instance == null) {
            m_instance = new selectWorldEndStep();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType) {
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType) {
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType) {
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram) {
        return base.OnMessage(entityType, telegram);
    }
}
