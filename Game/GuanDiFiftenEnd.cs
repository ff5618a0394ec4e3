/*
 * Shows the closing panel of the guidance stage: Enter clones the finish prefab, fills in its
 * text, wires its button and plays its intro animation. The button callback then hands control
 * back to the owner through removeFinish. GuanDiTenFifteen switches here after its last step.
 */
using UnityEngine;


public class GuanDiFiftenEnd : State<NewUserTask>
{
    private static GuanDiFiftenEnd m_instance;
    private NewUserTask _NewUserTask;
    private SpriteText _spriteText;
    private UIButton _button;
    private string textStr = "感谢您通过本阶段的新手引导,您可以继续根据右侧的任务提示,来完成主线任务,开启更多精彩功能!";
    #region 获取单例 

    public static GuanDiFiftenEnd Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GuanDiFiftenEnd();
        }
        return m_instance;
    }


    #endregion
    public override void Enter(NewUserTask entityType)
    {
        // Kept because the button callback receives only the clicked control, not the owner.
        _NewUserTask = entityType;
        entityType.cloneTaskFinishPrefab();
        Vector3 old = entityType._TaskFinishObject.transform.position;
        entityType._TaskFinishObject.transform.position = new Vector3(-22.20819f, old.y, old.z);
        _spriteText = entityType._TaskFinishObject.GetComponentInChildren<SpriteText>();
        _spriteText.Text = textStr;
        _button = entityType._TaskFinishObject.GetComponentInChildren<UIButton>();
        _button.SetValueChangedDelegate(buttonDelegate);
        GameTools.DoAnimation(entityType._TaskFinishObject, 1f, 0); //新手动画
        // Switches the task-remind toggle to its HidePrimary state while the panel is up.
        entityType._taskRemindBtn.SetToggleState("HidePrimary");
        base.Enter(entityType);
    }
    public override void Execute(NewUserTask entityType)
    {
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


    #region 按钮监听
    /// <summary>
    /// Any change on the panel button closes it; the control passed in is not inspected.
    /// </summary>
    public void buttonDelegate(IUIObject obj)
    {
        _NewUserTask.removeFinish();
    }
    #endregion
}
