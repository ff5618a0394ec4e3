/*
 * Final interactive step of the level-up tutorial. Enter spawns a hidden hint and fixes a target
 * 20 units left of _magic_book_back. While _Training.isTraining is true, Execute eases the cursor
 * there, and on the first arrival it plays the hint and cursor animations and hooks buttonChange.
 * A click sets TaskRemind.IsBookBack, resets the hint, closes the magic view and switches to
 * TaskRemind_UserLvUpEnd. Exit destroys the hint and unhooks the handler.
 */
using UnityEngine;
public class TaskRemind_UserLvUpFiveState : State<TaskRemind>
{
    private static TaskRemind_UserLvUpFiveState m_instance;

    private TaskRemind _TaskRemind;

    private Vector3 _destPos;

    private UIButton btn;

    public GameObject cloneTextObj;
    private bool IsAnim;

    public TaskRemind_UserLvUpFiveState()
    {

    }
    public static TaskRemind_UserLvUpFiveState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_UserLvUpFiveState();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
        IsAnim = false;
        _TaskRemind = entityType;

        // Fixed at entry using the cursor's current z, so the cursor moves only in x and y.
        _destPos = new Vector3(entityType._magic_book_back.transform.position.x - 20, entityType._magic_book_back.transform.position.y, entityType._Cursor.transform.position.z);
        cloneTextObj = entityType.InstantiateObj();
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(110.9075F, 149.2634F, -144.0032F);
        SpriteText temp = cloneTextObj.GetComponentInChildren<SpriteText>();
        temp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.UserLevel_Four);

        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType)
    {
        // The cursor stays put until training is running; the previous state switches _Training to
        // Training_Send just before entering this one.
        if (entityType._Training.isTraining)
        {
            entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, _destPos, Time.deltaTime * entityType.speed);
            // IsAnim limits the arrival work to one frame per entry.
            if (Vector3.Distance(entityType._Cursor.transform.position, _destPos) < 1f && !IsAnim)
            {
                GameTools.DoAnimation(cloneTextObj, 1, 0);
                btn = entityType._Cursor.GetComponentInChildren<UIButton>();
                btn.SetValueChangedDelegate(buttonChange);
                taskAim temp = entityType._Cursor.GetComponent<taskAim>();
                temp.StartAnim();
                IsAnim = true;
            }
        }
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType)
    {

        entityType.DestroyGameObject(cloneTextObj);
        // btn is assigned only on arrival in Execute, so this expects the cursor to have reached
        // _destPos before the state is left.
        btn.RemoveValueChangedDelegate(buttonChange);

        _TaskRemind.DestroyGameObject(null);

        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

    public void buttonChange(IUIObject obj)
    {

        TaskRemind.IsBookBack = true;
        GameTools.DoAnimationReset(cloneTextObj, 1, 0);
        _TaskRemind._viewNavtion.magicClose();
        _TaskRemind.GetFSM().ChangeState(TaskRemind_UserLvUpEnd.Instance());

    }


}
