/*
 * Shows the talent hint: on entry it clones a task-remind marker beside the trial button and adds
 * a prompt text, both display-only, and each update keeps the marker's animation running.
 * NewUserTaskGlobal switches here on message 8 only while no talent marker exists and
 * IsTanlentSucess is false, and Enter sets that flag, so the hint is built once.
 */
using UnityEngine;


public class CollegeLevelTalent : State<NewUserTask>
{
    /// <summary>
    /// Created lazily by Instance and shared by every caller, so the fields below describe
    /// whichever NewUserTask entered last.
    /// </summary>
    private static CollegeLevelTalent m_instance;
    private UIButton _taskRemindButton;
    private Transform _transform;
    private Vector3 _destPostion;
    private float speed;
    private SimpleSprite _sprite;
    private Vector3 _tempVector3;
    private int IsStepSucess;
    #region 获取单例 

    public static CollegeLevelTalent Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CollegeLevelTalent();
        }
        return m_instance;
    }


    #endregion
    public override void Enter(NewUserTask entityType)
    {
        // Resets the background panel to a fixed scroll position before the marker is placed
        // against the trial button.
        entityType._BgPanel.transform.position = new Vector3(-75f, -122f, entityType._BgPanel.transform.position.z);
        entityType._taentObj = entityType._cloneTaskRemind(new Vector3(0f, 0f, 0f), Quaternion.identity);
        entityType._taentObj.transform.parent = entityType._trialPos;
        // The marker sits under _trialPos, 96 units left of the trial button and at the button's
        // height and depth.
        entityType._taentObj.transform.position = new Vector3(entityType._trialBtn.transform.position.x - 96f, entityType._trialBtn.transform.position.y, entityType._trialBtn.transform.position.z);
        _transform = entityType._taentObj.transform;
        _transform.name = "CollegeLevelTalent";
        _taskRemindButton = entityType._taentObj.GetComponentInChildren<UIButton>();
        _sprite = _transform.GetComponentInChildren<SimpleSprite>();
        entityType._taentObjText = entityType._cloneTaskRemindText(new Vector3(0f, 0f, 0f), Quaternion.identity);
        entityType._taentObjText.transform.parent = entityType._trialPos;
        entityType.IsHideTaskRemindText(entityType._taentObjText, false, "你可以学习新的天赋啦!", new Vector3(-212.199f, 80.81799f, 0f));
        // A 180-degree turn about the vertical axis mirrors the marker sprite so it faces the
        // other way.
        Quaternion tbX = Quaternion.AngleAxis(180, Vector3.up);
        _sprite = _transform.GetComponentInChildren<SimpleSprite>();
        _sprite.transform.rotation = tbX;
        _taskRemindButton.controlIsEnabled = false;

        // Destroying the object that carries the collider leaves the marker nothing to hit, so
        // together with controlIsEnabled = false it cannot be tapped.
        BoxCollider _collider = entityType._taentObj.GetComponentInChildren<BoxCollider>();
        entityType.GameDestroy(_collider.gameObject);
        taskAim _taskAim = _transform.GetComponent<taskAim>();
        _taskAim.StartAnim();
        entityType.IsTanlentSucess = true;
        base.Enter(entityType);
    }
    public override void Execute(NewUserTask entityType)
    {
        // Unity's overloaded null check also fails once the marker is destroyed, so IsBegin is
        // only set on a live marker.
        if (_transform != null)
        {
            taskAim _taskAim = _transform.GetComponent<taskAim>();
            _taskAim.IsBegin = true;
        }
        base.Execute(entityType);
    }
    public override void Exit(NewUserTask entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(NewUserTask entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
