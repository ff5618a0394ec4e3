/*
 * Second step of the equip tutorial: while active it listens to the _Zhuang_Bei_Panel control. On
 * its first change it closes the screen lock and moves to TaskRemind_EquipThreeState.
 */
using UnityEngine;

public class TaskRemind_EquipTwoState : State<TaskRemind> {
	private static TaskRemind_EquipTwoState m_instance;
	private TaskRemind _taskRemind;
    public TaskRemind_EquipTwoState()
	{
	}
	
	public static TaskRemind_EquipTwoState Instance()
	{
		if (m_instance == null) 
		{
			m_instance = new TaskRemind_EquipTwoState();
		}
		
		return m_instance;
	}

    public override void Enter(TaskRemind entityType)
	{
        Debug.Log("阶段two");
        
        _taskRemind = entityType;
        // Added on Enter and removed on Exit, so the handler is attached only while this state is
        // current.
        entityType._Zhuang_Bei_Panel.AddValueChangedDelegate(zuangbeiChange);
		base.Enter (entityType);
	}
	
	public override void Execute (TaskRemind entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
        entityType._Zhuang_Bei_Panel.RemoveValueChangedDelegate(zuangbeiChange);
		base.Exit (entityType);
	}
	
	public override bool OnMessage (TaskRemind entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}

    public void zuangbeiChange(IUIObject obj)
	{
		// The lock is closed before the state change, so TaskRemind_EquipThreeState starts with
		// the screen unlocked.
		_taskRemind.closeScreenLock();  //关闭屏幕锁
        _taskRemind.GetFSM().ChangeState(TaskRemind_EquipThreeState.Instance());
	}
}
