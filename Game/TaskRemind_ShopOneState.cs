/*
 * Opens the shop walkthrough by sliding the background panel into place with the cursor hidden. It
 * then shows the cursor, eases it onto the store button and brings in the left panel with the
 * Ship_One hint. A click on the cursor dismisses that panel and switches to
 * TaskRemind_ShopTwoState. Progress is tracked by step (panel slide, then cursor move) and by
 * IsAnim, and Enter resets both because the instance is shared.
 */
using UnityEngine;


public class TaskRemind_ShopOneState : State<TaskRemind>
{
	private static TaskRemind_ShopOneState m_instance;
	private Vector3 pos;
	private Vector3 ShopPos;
	private int step;
	private TaskRemind _TaskRemind;
	private UIButton btn; 
	
	public GameObject cloneTextObj;
	bool IsAnim;
	public static TaskRemind_ShopOneState Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new TaskRemind_ShopOneState();
		}
		return m_instance;
	}
	public override void Enter (TaskRemind entityType)
	{	
		IsAnim=false;
		step=0;
		
		_TaskRemind=entityType;
		
		SimpleSprite _Sprite=entityType._Cursor.GetComponentInChildren<SimpleSprite>();
		// The cursor sprite stays hidden until the panel slide in Execute finishes.
		_Sprite.GetComponent<Renderer>().enabled=false;
		
		ShopPos=new Vector3(-75f,122f,entityType._BgPanel.transform.position.z);
		entityType._leftButton.Hide(true);
		entityType._leftButtonSprite.Hide(true);
		entityType._leftText.Text=string.Empty;
		
		entityType._rightButton.Hide(true);
		entityType._rightButtonSprite.Hide(true);
		entityType._rightText.Text=string.Empty;
		
		
		
		
		
		base.Enter(entityType);
		
	}
	
	public override void Execute (TaskRemind entityType)
	{
		if(step==0)
		{
			// The panel target is ShopPos shifted 110 units in x, giving (35, 122) at the panel's
			// own z. At rate 2 each frame covers about 3% of the gap at 60 fps.
			entityType._BgPanel.transform.position=Vector3.Lerp(entityType._BgPanel.transform.position,ShopPos+new Vector3(110f,0,0),Time.deltaTime*2);
			if(Vector3.Distance(entityType._BgPanel.transform.position,ShopPos+new Vector3(110f,0,0))<1f)
			{
				
				SimpleSprite _Sprite=entityType._Cursor.GetComponentInChildren<SimpleSprite>();
				_Sprite.GetComponent<Renderer>().enabled=true;
			
				// The store button's position is read only after the slide, and the cursor keeps
				// its own z.
				pos=new Vector3(entityType._Store_btn.transform.position.x,entityType._Store_btn.transform.position.y,_TaskRemind._Cursor.transform.position.z);
				step++;
			}
		}
		else
		{
			entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,pos,Time.deltaTime*8);
			if(Vector3.Distance(entityType._Cursor.transform.position,pos)<1f&&!IsAnim)
			{
				
				SimpleSprite _Sprite=entityType._Cursor.GetComponentInChildren<SimpleSprite>();
				_Sprite.GetComponent<Renderer>().enabled=true;
				btn=entityType._Cursor.GetComponentInChildren<UIButton>();
				// btn is captured here on arrival, and Exit unregisters from this same button.
				btn.SetValueChangedDelegate(buttonChange);
				taskAim aim=entityType._Cursor.GetComponent<taskAim>();
				
				aim.StartAnim();
				entityType._leftText.Text= "[#ffffff]"+entityType.GetTaskText(TASK_TEXT.Ship_One);
				
				entityType.leftMgr.BringIn("_leftPanel");
				
				
				IsAnim=true;
			}
		}
		
		
		
		base.Execute(entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		
		btn.RemoveValueChangedDelegate(buttonChange);
		
		base.Exit(entityType);
	
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	public void buttonChange(IUIObject obj)
	{
		
		
		
		_TaskRemind.leftMgr.Dismiss();
		
		_TaskRemind.GetFSM().ChangeState(TaskRemind_ShopTwoState.Instance());
		
	}
}
