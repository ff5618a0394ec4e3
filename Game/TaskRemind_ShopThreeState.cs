/*
 * Guides the player from the level panel into the shop. It shows the Ship_Two hint, eases the
 * cursor onto the first building slot, and on arrival arms a click handler that calls the shop's
 * Navigation. A value change on the shop panel, not the cursor click, advances the stage: it calls
 * openScreenLock and switches to TaskRemind_ShopFourState. Exit removes the bubble and both
 * handlers.
 */
using UnityEngine;

public class TaskRemind_ShopThreeState : State<TaskRemind>
{
	private static TaskRemind_ShopThreeState m_instance;
	
	
	
	
	private TaskRemind _TaskRemind;
	
	private Vector3 _destPos;
	
	private UIButton btn; 
	
	public GameObject cloneTextObj;
	bool IsAnim;
	bool IsMoveBgPanel;
	public static TaskRemind_ShopThreeState Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_ShopThreeState();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		IsAnim=false;
		cloneTextObj=entityType.InstantiateObj();
		cloneTextObj.transform.localScale=Vector3.zero;
		cloneTextObj.transform.position=new Vector3(68.62898f,-109.1054f,-144.0032f);
		SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
		text.Text= "[#ffffff]"+entityType.GetTaskText(TASK_TEXT.Ship_Two);
		
		
		_TaskRemind=entityType;
		
		
		
		// This handler stays registered for the whole stay, and Exit removes it.
		entityType._Shop_Panel.AddValueChangedDelegate(_Shop_Panel_del);
		// The cursor is first pulled to 2 units in front of slot 0's z, and the target sits 40
		// further along. For a slot at z = -100 the cursor starts at -102 and heads for -142, so
		// Distance counts that z gap too.
		entityType._Cursor.transform.position=new Vector3(entityType._Cursor.transform.position.x,entityType._Cursor.transform.position.y,entityType._BuildingLevelUp.Slots[0].transform.position.z-2);
		
		_destPos=new Vector3(entityType._BuildingLevelUp.Slots[0].transform.position.x+0f,entityType._BuildingLevelUp.Slots[0].transform.position.y+0f,entityType._Cursor.transform.position.z-40);
		
		IsMoveBgPanel=true;
		
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,_destPos,Time.deltaTime*entityType.speed);
		
		if(Vector3.Distance(entityType._Cursor.transform.position,_destPos)<1f&&!IsAnim)
		{
			GameTools.DoAnimation(cloneTextObj,1f,0f);
			// btn is assigned only on arrival, so Exit skips it before then.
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
		entityType._Shop_Panel.RemoveValueChangedDelegate(_Shop_Panel_del);
		if(btn!=null)
		{
			btn.RemoveValueChangedDelegate(buttonChange);
		}
		base.Exit(entityType);
	
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	public void buttonChange(IUIObject obj)
	{
		
		
		// Clicking the cursor only opens the shop; the state waits for the shop panel's event
		// before it advances.
		_TaskRemind._systemShop.Navigation();
		
	}
	
	public void _Shop_Panel_del(IUIObject obj)
	{
		
		
		 _TaskRemind.openScreenLock();
		_TaskRemind.GetFSM().ChangeState(TaskRemind_ShopFourState.Instance());
		
	}
	
}
