/*
 * Runs the first step of the skill tutorial. Enter shows a hidden hint and hooks _bottomDel on the
 * _bottom control. When _bottom fires, _bottomDel records the target user's position and sets
 * isRun, and Execute then eases the cursor there each frame. On arrival Execute plays the hint and
 * cursor animations once and hooks buttonChange on the cursor's button. A click resets the hint,
 * unhooks both handlers and moves the FSM to TaskRemind_SkillTwoState. Exit destroys the hint.
 */
using UnityEngine;
public class TaskRemind_SkillOneState : State<TaskRemind>
{
    private static TaskRemind_SkillOneState m_instance;
    private Vector3 pos;
    private TaskRemind _TaskRemind;
    public GameObject cloneTextObj;
    public bool isRun;
    private bool IsAnim;
    
	public TaskRemind_SkillOneState()
	{
	
	}
	public static TaskRemind_SkillOneState Instance()
	{
		if (m_instance == null)
		{
			m_instance = new TaskRemind_SkillOneState();
		}
		
		return m_instance;
	}
	
	public override void Enter(TaskRemind entityType)
	{
        // Kept because the UI callbacks receive only the clicked control, and they still need the
        // entity.
        _TaskRemind = entityType;
        entityType._bottom.SetValueChangedDelegate(_bottomDel);
        // The instance is shared, so both flags are reset on every entry. The cursor stays still
        // until _bottomDel sets isRun.
        isRun = false;
        IsAnim = false;

        cloneTextObj = entityType.InstantiateObj();
        // Starts at zero scale so the hint stays invisible until DoAnimation runs when the cursor
        // arrives.
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(261.6472F, -110.661F, -144.0032F);
        SpriteText temp = cloneTextObj.GetComponentInChildren<SpriteText>();
        temp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Skill_One);

		base.Enter(entityType);
	}

	public override void Execute(TaskRemind entityType)
	{
        if (!isRun)
            return;
        // Lerp with factor deltaTime*speed closes a fixed fraction of the remaining gap each
        // frame. At 60 fps with speed 5 that is about 8% per frame, so the cursor eases in and
        // never lands exactly on pos, which is why arrival is a distance test.
        entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);
        // IsAnim keeps this block to a single run per entry. Without it, the delegate and
        // animations would be reapplied every frame while the cursor sits within 1 unit.
        if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f && !IsAnim)
        {
            GameTools.DoAnimation(cloneTextObj, 1, 0);
            UIButton temp = entityType._Cursor.GetComponentInChildren<UIButton>();
            temp.SetValueChangedDelegate(buttonChange);
            taskAim temptask = entityType._Cursor.GetComponent<taskAim>();
            temptask.StartAnim();
            IsAnim = true;
        }
		base.Execute(entityType);
	}
	
	public override void Exit(TaskRemind entityType)
    {
        entityType.DestroyGameObject(cloneTextObj);
		base.Exit(entityType);
	}
	
    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}

    public void buttonChange(IUIObject obj)
    {
        GameTools.DoAnimationReset(cloneTextObj, 1, 0);
        UIButton temp = _TaskRemind._Cursor.GetComponentInChildren<UIButton>();
        temp.RemoveValueChangedDelegate(buttonChange);
        _TaskRemind.GetFSM().ChangeState(TaskRemind_SkillTwoState.Instance());
        _TaskRemind._bottom.RemoveValueChangedDelegate(_bottomDel);

    }

    public void _bottomDel(IUIObject obj)
    {
        // Takes the target's x and y but keeps the cursor's own z, so only the on-screen position
        // changes and the cursor's depth stays the same.
        pos = new Vector3(_TaskRemind._target_user.transform.position.x, _TaskRemind._target_user.transform.position.y, _TaskRemind._Cursor.transform.position.z);
        isRun = true;
    }

   
}
