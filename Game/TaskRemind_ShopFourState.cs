/*
 * Runs the last shop tutorial stage as a sequence kept in the cursor button's Data: -1 moves the
 * cursor to the first scroll-list item, 1 waits for a click there, 2 moves to the buy button, 3
 * waits for that click, 4 moves to the magic book back control, and 5 waits for the click that
 * switches to TaskRemind_ShopEnd. Execute eases the cursor and arms buttonChange on arrival.
 * buttonChange swaps the hint bubble, sets the next target and advances Data.
 */
using UnityEngine;

public class TaskRemind_ShopFourState : State<TaskRemind>
{
	private static TaskRemind_ShopFourState m_instance;
	
	
	
	
	private TaskRemind _TaskRemind;
	
	private Vector3 _destPos;
	
	private UIButton btn;
	private wupinItem item;
	

	public GameObject cloneTextObj;
	bool IsAnim;
	bool IsListLength;
	/// <summary>
	/// One shared instance is created lazily, so its fields persist between visits and Enter must
	/// reset the flags.
	/// </summary>
	public static TaskRemind_ShopFourState Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_ShopFourState();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		IsListLength=false;
		IsAnim=false;
		
		cloneTextObj=entityType.InstantiateObj();
		cloneTextObj.transform.localScale=Vector3.zero;
		cloneTextObj.transform.position=new Vector3(-9.717903f,174.2251f,-144.0032f);
		SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
		text.Text="[#ffffff]"+entityType.GetTaskText(TASK_TEXT.Ship_Three);
		
		_TaskRemind=entityType;
		

		btn=entityType._Cursor.GetComponentInChildren<UIButton>();
		btn.Data=-1;
		
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
	
		// The first item's button position is captured once for each stretch in which the list is
		// non-empty; if the list empties, the next non-empty frame captures it again.
		if(entityType._scrolllist.Count==0)
		{
			IsListLength=false;
		}
		else
		{
			if(!IsListLength)
			{
				UIListItemContainer container=(UIListItemContainer)entityType._scrolllist.GetItem(0);
				item=container.GetComponent<wupinItem>();
				_destPos=new Vector3(item.itemButtons[0].transform.position.x,item.itemButtons[0].transform.position.y,entityType._Cursor.transform.position.z);
				IsListLength=true;
			}
			
			if((int)btn.Data==-1&&IsListLength)
			{
				// Each frame covers the fraction deltaTime*speed of the remaining gap, so the
				// cursor eases in, and arrival means being within 1 unit rather than landing
				// exactly.
				entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,_destPos,Time.deltaTime*entityType.speed);
				if(Vector3.Distance(entityType._Cursor.transform.position,_destPos)<1f&&!IsAnim)
				{
					GameTools.DoAnimation(cloneTextObj,1f,0f);
					btn.Data=1;
					btn.SetValueChangedDelegate(buttonChange);
					taskAim aim=entityType._Cursor.GetComponent<taskAim>();
					aim.StartAnim();
					IsAnim=true;
				}
				
			}
			
			
			if((int)btn.Data==2)
			{
				entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,_destPos,Time.deltaTime*entityType.speed);
				// IsAnim goes true, false, true across stages -1, 2 and 4, so each arrival block
				// runs only once while the cursor idles at its target.
				if(Vector3.Distance(entityType._Cursor.transform.position,_destPos)<1f&&IsAnim)
				{
					GameTools.DoAnimation(cloneTextObj,1f,0f);
					btn.Data=3;
					btn.SetValueChangedDelegate(buttonChange);
					taskAim aim=entityType._Cursor.GetComponent<taskAim>();
					aim.StartAnim();
					IsAnim=false;
				}
				
			}
			
			
			if((int)btn.Data==4)
			{
				entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,_destPos,Time.deltaTime*entityType.speed);
				if(Vector3.Distance(entityType._Cursor.transform.position,_destPos)<1f&&!IsAnim)
				{
					GameTools.DoAnimation(cloneTextObj,1f,0f);
					btn.Data=5;
					btn.SetValueChangedDelegate(buttonChange);
					taskAim aim=entityType._Cursor.GetComponent<taskAim>();
					aim.StartAnim();
					IsAnim=true;
				}
				
			}

		}
		
		base.Execute(entityType);
	}

	public override void Exit (TaskRemind entityType)
	{
		
		entityType.DestroyGameObject(cloneTextObj);/*提示小手对话消失*/
		entityType._viewNavtion.magicClose();
		
		btn.RemoveValueChangedDelegate(buttonChange);
		entityType.DestroyGameObject(null);
		base.Exit(entityType);
	
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	
	
	public void buttonChange(IUIObject obj)
	{
	
		// Data 1 is the click on the list item: it switches to the Ship_Four hint, sets the item's
		// first button Value, aims at the buy button and unregisters until Execute re-arms the
		// handler at stage 2.
		if((int)btn.Data==1)
		{
			
			_TaskRemind.DestroyGameObject(cloneTextObj);
			cloneTextObj=_TaskRemind.InstantiateObj();
			cloneTextObj.transform.localScale=Vector3.zero;
			cloneTextObj.transform.position=new Vector3(256.3048f,-27.29287f,-144.0032f);
			SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
			text.Text="[#ffffff]"+_TaskRemind.GetTaskText(TASK_TEXT.Ship_Four);	
			item.itemButtons[0].Value=true;
			btn.Data=2;
			
			_destPos=new Vector3(_TaskRemind._buyButton.transform.position.x,_TaskRemind._buyButton.transform.position.y,_TaskRemind._Cursor.transform.position.z);
			btn.RemoveValueChangedDelegate(buttonChange);
		}
		
		
		// Each branch raises Data as one of its steps and the checks run in rising order, so a
		// single click never reaches two branches.
		if((int)btn.Data==3)
		{
			
			_TaskRemind.DestroyGameObject(cloneTextObj);
			cloneTextObj=_TaskRemind.InstantiateObj();
			cloneTextObj.transform.localScale=Vector3.zero;
			cloneTextObj.transform.position=new Vector3(110.9075f,149.2634f,-144.0032f);
			SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
			text.Text="[#ffffff]"+_TaskRemind.GetTaskText(TASK_TEXT.Ship_Five);	
			
			// The target is 15 units left of the magic book back control, at the cursor's z.
			_destPos=new Vector3(_TaskRemind._magic_book_back.transform.position.x-15f,_TaskRemind._magic_book_back.transform.position.y,_TaskRemind._Cursor.transform.position.z);
			btn.Data=4;
			btn.RemoveValueChangedDelegate(buttonChange);
		
		
		}
		
		
		if((int)btn.Data==5)
			{
				
				_TaskRemind.GetFSM().ChangeState(TaskRemind_ShopEnd.Instance());
				
			}
		
	}
}
