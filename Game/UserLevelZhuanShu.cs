/*
 * Shows a hint marker to the right of the trial button with a prompt text, both display-only, and
 * keeps the marker animating on every update. NewUserTaskGlobal switches here on message 9 only
 * while _zhuanShuObj is null, so the marker object itself records that the hint is up.
 */
using UnityEngine;


public class UserLevelZhuanShu : State<NewUserTask>
{
    /// <summary>
    /// Shared through Instance, so the fields below belong to the last NewUserTask that entered.
    /// </summary>
    private static UserLevelZhuanShu m_instance;
    private UIButton _taskRemindButton;
    private Transform _transform;
    private Vector3 _destPostion;
    private float speed;
    private bool IsAnim = false;
    private Vector3 _tempVector3;
    private int IsStepSucess;
    #region 获取单例 

    public static UserLevelZhuanShu Instance()
    {
        if (m_instance == null)
        {
            m_instance = new UserLevelZhuanShu();
        }
        return m_instance;
    }


    #endregion
    public override void Enter(NewUserTask entityType)
    {
        entityType._BgPanel.transform.position = new Vector3(-75f, -122f, entityType._BgPanel.transform.position.z);
        entityType._zhuanShuObj = entityType._cloneTaskRemind(new Vector3(0f, 0f, 0f), Quaternion.identity);
        // Unlike the talent hint, the marker is parented to the trial button itself and placed 80
        // units to its right, so it moves with that button.
        entityType._zhuanShuObj.transform.parent = entityType._trialBtn.transform;
        entityType._zhuanShuObj.transform.position = new Vector3(entityType._trialBtn.transform.position.x + 80f, entityType._trialBtn.transform.position.y, entityType._trialBtn.transform.position.z);
        _transform = entityType._zhuanShuObj.transform;
        _transform.name = "UserLevelZhuanShu";
        _taskRemindButton = entityType._zhuanShuObj.GetComponentInChildren<UIButton>();
        entityType._zhuanShuObjText = entityType._cloneTaskRemindText(new Vector3(0f, 0f, 0f), Quaternion.identity);
        entityType._zhuanShuObjText.transform.parent = entityType._trialPos;
        entityType.IsHideTaskRemindText(entityType._zhuanShuObjText, false, "你可以学习新的专属技能啦!", new Vector3(33.64035f, -77.2937f, 0f));
        _taskRemindButton.controlIsEnabled = false;
        // Removing the collider's object, along with controlIsEnabled = false, leaves the marker
        // nothing to tap.
        BoxCollider _collider = entityType._zhuanShuObj.GetComponentInChildren<BoxCollider>();
        entityType.GameDestroy(_collider.gameObject);
        taskAim _taskAim = _transform.GetComponent<taskAim>();
        _taskAim.StartAnim();
        base.Enter(entityType);
    }
    public override void Execute(NewUserTask entityType)
    {
        // Skips the flag once the marker has been destroyed, which Unity's overloaded null check
        // reports as null.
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
