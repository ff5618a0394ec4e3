/*
 * Guides the cursor to the first slot of _BuildingLevelUp and waits for _Xiu_Lian_Panel to fire.
 * Enter hooks _Xiu_Lian_Panel_Del, sets the cursor's depth from the slot, picks the target and
 * spawns a hidden hint. Execute eases the cursor there, and on the first arrival it plays the
 * animations and hooks buttonChange, whose click calls _ArenaSave.Navigation. When the panel
 * fires, the screen lock closes and the FSM moves to TaskRemind_UserLvUpFourState. Exit destroys
 * the hint and removes both handlers.
 */
using UnityEngine;

public class TaskRemind_UserLvUpThreeState : State<TaskRemind>
{
	private static TaskRemind_UserLvUpThreeState m_instance;

	private TaskRemind _TaskRemind;

	private Vector3 _destPos;

    private UIButton btn;

    public GameObject cloneTextObj;

    private bool IsAim;

	public TaskRemind_UserLvUpThreeState()
	{
	
	}
	public static TaskRemind_UserLvUpThreeState Instance()
	{
		if (m_instance == null)
		{
			m_instance = new TaskRemind_UserLvUpThreeState();
		}
		
		return m_instance;
	}
	
	public override void Enter(TaskRemind entityType)
	{
        IsAim = false;
		_TaskRemind = entityType;

        entityType._Xiu_Lian_Panel.AddValueChangedDelegate(_Xiu_Lian_Panel_Del);
        // Sets the cursor's z to 2 less than the slot's z before the target is computed from it.
        entityType._Cursor.transform.position = new Vector3(entityType._Cursor.transform.position.x, entityType._Cursor.transform.position.y,entityType._BuildingLevelUp.Slots[0].transform.position.z -2);
		// Target z is the cursor's new z minus 10. With the slot at z 0, the cursor starts at -2
		// and heads for -10, so unlike the other states the depth also changes during the move.
		_destPos = new Vector3(entityType._BuildingLevelUp.Slots[0].transform.position.x,entityType._BuildingLevelUp.Slots[0].transform.position.y,entityType._Cursor.transform.position.z-10);
        cloneTextObj = entityType.InstantiateObj();
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(48.16122F, -19.00835F, -144.0032F);
        SpriteText temp = cloneTextObj.GetComponentInChildren<SpriteText>();
        temp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.UserLevel_Two);

		base.Enter(entityType);
	}

	public override void Execute(TaskRemind entityType)
	{
        
        entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, _destPos, Time.deltaTime * entityType.speed);
        // The distance includes the z gap, so arrival needs the cursor within 1 unit on all three
        // axes together.
        if( Vector3.Distance(entityType._Cursor.transform.position, _destPos) <1f && !IsAim)
        {
            GameTools.DoAnimation(cloneTextObj, 1, 0);
            btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            btn.SetValueChangedDelegate(buttonChange);
            taskAim temp = entityType._Cursor.GetComponent<taskAim>();
            temp.StartAnim();

            IsAim = true;

        }

		base.Execute(entityType);
	}
	
	public override void Exit(TaskRemind entityType)
    {
        entityType.DestroyGameObject(cloneTextObj);
        // btn is only assigned on arrival, so it may still be unset if the state is left early.
        if (btn != null)
        {
            btn.RemoveValueChangedDelegate(buttonChange);
        }
        entityType._Xiu_Lian_Panel.RemoveValueChangedDelegate(_Xiu_Lian_Panel_Del);

		base.Exit(entityType);
	}
	
    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}

    public void buttonChange(IUIObject obj)
    {
        _TaskRemind._ArenaSave.Navigation();

    }
    public void _Xiu_Lian_Panel_Del(IUIObject obj)
    {
        _TaskRemind.closeScreenLock();
        _TaskRemind.GetFSM().ChangeState(TaskRemind_UserLvUpFourState.Instance());

    }

}
