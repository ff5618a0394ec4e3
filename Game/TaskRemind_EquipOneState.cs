/*
 * First step of the equip tutorial: shows the Equip_One hint and waits for the _bottom control to
 * fire. The cursor then glides to the _target_user object, and a tap on the cursor button moves
 * the machine to TaskRemind_EquipTwoState. The isRun and IsAim flags are reset on each Enter
 * because the same instance serves every visit.
 */
using UnityEngine;

public class TaskRemind_EquipOneState : State<TaskRemind> {
	private static TaskRemind_EquipOneState m_instance;
	private Vector3 pos;
	private TaskRemind _TaskRemind;
	public GameObject cloneTextObj;
	public bool isRun = false;
	bool IsAim = false;

    public TaskRemind_EquipOneState()
	{
	}
	
	public static TaskRemind_EquipOneState Instance()
	{
		if (m_instance == null) 
		{
			m_instance = new TaskRemind_EquipOneState();
		}
		
		return m_instance;
	}

	public override void Enter (TaskRemind entityType)
	{
		IsAim = false;
		
		// Created at zero scale at a fixed position; GameTools.DoAnimation is applied to it only
		// once the cursor arrives.
		cloneTextObj = entityType.InstantiateObj();
		cloneTextObj.transform.localScale = Vector3.zero;
		cloneTextObj.transform.position = new Vector3(-59.53904f,-126.5422f,-144.0032f);
		
		SpriteText st = cloneTextObj.GetComponentInChildren<SpriteText>();
		st.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Equip_One);
		Debug.Log ("阶段ONE");

		isRun = false;
		_TaskRemind = entityType;
		entityType._bottom.SetValueChangedDelegate(_bottomDel);
		
		base.Enter (entityType);
	}
	
	public override void Execute (TaskRemind entityType)
	{
		// Nothing moves until _bottomDel has set pos.
		if(!isRun)
			return;
		
		entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position,pos,Time.deltaTime * entityType.speed);
		// IsAim keeps the arrival actions to a single run while the cursor stays within 1 unit.
		if(Vector3.Distance(entityType._Cursor.transform.position,pos) < 1f && (!IsAim))
		{
			//开锁动画
			GameTools.DoAnimation(cloneTextObj,1f,0f);
			
			UIButton btn = entityType._Cursor.GetComponentInChildren<UIButton>();
			btn.SetValueChangedDelegate(buttonChange);
			
			taskAim ta = entityType._Cursor.GetComponent<taskAim>();
			ta.StartAnim();
			IsAim = true;
		}
		
		base.Execute (entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		entityType.DestroyGameObject(cloneTextObj);
		_TaskRemind._bottom.RemoveValueChangedDelegate(_bottomDel);
		
		base.Exit (entityType);
	}
	
	public override bool OnMessage (TaskRemind entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
	
	public void buttonChange(IUIObject obj)
	{
		UIButton btn = _TaskRemind._Cursor.GetComponentInChildren<UIButton>();
		// Unhooked before the state change, so the cursor button stops calling this handler.
		btn.RemoveValueChangedDelegate(buttonChange);
		
		_TaskRemind.GetFSM().ChangeState(TaskRemind_EquipTwoState.Instance());
		
		_TaskRemind._itemSave.TaskSaveActorDel();
	}
	
	public void _bottomDel(IUIObject obj)
	{
		// The target keeps the cursor's z, so the lerp moves the cursor only in x and y.
		pos = new Vector3(_TaskRemind._target_user.transform.position.x,_TaskRemind._target_user.transform.position.y,_TaskRemind._Cursor.transform.position.z);
		isRun = true;
	}
}
