/*
 * Points the cursor at the arena button with the UserLevel_One hint. Enter places the bubble and
 * sets the target, and Execute eases the cursor there at rate 8. On arrival it re-enables input,
 * animates the bubble and arms buttonChange. The click resets the bubble animation and switches to
 * TaskRemind_UserLvUpTwoState.
 */
using UnityEngine;


public class TaskRemind_UserLvUpOneState : State<TaskRemind>
{
	private static TaskRemind_UserLvUpOneState m_instance;
	private Vector3 pos;
	private TaskRemind _TaskRemind;
	private UIButton btn; 
	
	public GameObject cloneTextObj;
	bool IsAnim;
	public static TaskRemind_UserLvUpOneState Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_UserLvUpOneState();
		}
		return m_instance;
	}
	

	public override void Enter (TaskRemind entityType)
	{	
		
		IsAnim=false;
		_TaskRemind=entityType;
		
		// The target keeps the cursor's z, so only x and y change during the move.
		pos=new Vector3(entityType._Arena_btn.transform.position.x,entityType._Arena_btn.transform.position.y,_TaskRemind._Cursor.transform.position.z);
		
		cloneTextObj=entityType.InstantiateObj();
		// The bubble starts at zero scale, and DoAnimation is called on it only once the cursor
		// arrives.
		cloneTextObj.transform.localScale=Vector3.zero;
		cloneTextObj.transform.position=new Vector3(262.9748f,-15.33864f,-144.0032f);
		SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
		text.Text= "[#ffffff]"+entityType.GetTaskText(TASK_TEXT.UserLevel_One);
		
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,pos,Time.deltaTime*8);
		if(Vector3.Distance(entityType._Cursor.transform.position,pos)<1f&&!IsAnim)
		{
			// This releases the input block set by TaskRemind_UserLvUpMoveBgState, so clicks are
			// possible only once the cursor is in place.
			UIManager.instance.blockInput = false;
			GameTools.DoAnimation(cloneTextObj,1f,0f);
			btn=entityType._Cursor.GetComponentInChildren<UIButton>();
			btn.SetValueChangedDelegate(buttonChange);
			taskAim aim=entityType._Cursor.GetComponent<taskAim>();
			aim.StartAnim();
			IsAnim=true;
		}
		
		base.Execute(entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		
		entityType.DestroyGameObject(cloneTextObj);/*提示小手对话消失*/
		btn.RemoveValueChangedDelegate(buttonChange);
		base.Exit(entityType);
	
	}

 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	public void buttonChange(IUIObject obj)
	{
		GameTools.DoAnimationReset(cloneTextObj,1f,0f);
		_TaskRemind.GetFSM().ChangeState(TaskRemind_UserLvUpTwoState.Instance());
	}
	
}
