/*
 * Points the cursor at _Xiu_Lian_Btn and waits for a click. Enter hides both side buttons and
 * clears their texts. Execute eases the cursor each frame; on the first frame within 1 unit it
 * shows the UserLevel_Three text in the right panel, hooks buttonChange and starts the cursor
 * animation. A click dismisses the panel and switches the training FSM to Training_Send. It then
 * moves this FSM to TaskRemind_UserLvUpFiveState, which moves the cursor only while training is
 * active.
 */
using UnityEngine;
public class TaskRemind_UserLvUpFourState : State<TaskRemind>
{
    private static TaskRemind_UserLvUpFourState m_instance;

    private TaskRemind _TaskRemind;

    private Vector3 _destPos;

    private UIButton btn;

    private bool IsAnim;
    public TaskRemind_UserLvUpFourState()
    {

    }
    public static TaskRemind_UserLvUpFourState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_UserLvUpFourState();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
        IsAnim = false;
        _TaskRemind = entityType;
        // Keeps the cursor's z, so the move changes only x and y.
        _destPos = new Vector3(entityType._Xiu_Lian_Btn.transform.position.x, entityType._Xiu_Lian_Btn.transform.position.y, entityType._Cursor.transform.position.z);

        entityType._leftButton.Hide(true); ;
        entityType._leftButtonSprite.Hide(true);
        entityType._leftText.Text = string.Empty;

        entityType._rightButton.Hide(true);
        entityType._rightButtonSprite.Hide(true);
        entityType._rightText.Text = string.Empty;

        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType)
    {

        // Keeps running after arrival, which holds the cursor on _destPos until the click.
        entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, _destPos, Time.deltaTime * entityType.speed);
        if (Vector3.Distance(entityType._Cursor.transform.position, _destPos) < 1f && !IsAnim)
        {
            entityType._rightText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.UserLevel_Three);

            entityType.rightMgr.BringIn("_rightPanel");
            btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            btn.SetValueChangedDelegate(buttonChange);
            taskAim temp = entityType._Cursor.GetComponent<taskAim>();
            temp.StartAnim();
            IsAnim = true;
        }

        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType)
    {
        // btn is set only on arrival, so this expects the cursor to have reached the button before
        // the state is left.
        btn.RemoveValueChangedDelegate(buttonChange);
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

    public void buttonChange(IUIObject obj)
    {
        _TaskRemind.rightMgr.Dismiss();

        // The training FSM is switched first, then this FSM, so the training state has changed
        // before the next tutorial state is entered.
        _TaskRemind._Training.GetFSM().ChangeState(Training_Send.Instance());

        _TaskRemind.GetFSM().ChangeState(TaskRemind_UserLvUpFiveState.Instance());

    }
   
}
