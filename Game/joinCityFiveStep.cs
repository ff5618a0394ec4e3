/*
 * Guides the player back out of the world view. Enter shows the JoinCity_Five bubble, aims at the
 * world back button and sets the cursor button's Data to -1. A value change on the dialogue panel
 * sets Data to 1, which lets Execute ease the cursor to that button and arm buttonChange on
 * arrival. The click calls worldBack and switches to joinCityEndStep, and Exit destroys the bubble
 * and removes both handlers.
 */
using UnityEngine;

public class joinCityFiveStep : State<TaskRemind>
{
	private static joinCityFiveStep m_instance;
	private TaskRemind _TaskRemind;
	private Vector3 pos;
	private UIButton btn; 
	public GameObject cloneTextObj;
	bool IsAnim;
	public static joinCityFiveStep Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new joinCityFiveStep();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		IsAnim=false;
		cloneTextObj=entityType.InstantiateObj();
		cloneTextObj.transform.localScale=Vector3.zero;
		cloneTextObj.transform.position=new Vector3(250.1269f,-98.87271f,-144.0032f);
		SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
		text.Text= "[#ffffff]"+entityType.GetTaskText(TASK_TEXT.JoinCity_Five);
		
		
		_TaskRemind=entityType;
		
		btn=entityType._Cursor.GetComponentInChildren<UIButton>();
		btn.Data=-1;
		// The target uses a fixed z of -160 rather than the cursor's current z, so the cursor also
		// moves in depth and Distance includes that gap.
		pos=new Vector3(entityType._World_BackButton.transform.position.x,entityType._World_BackButton.transform.position.y,-160);
		entityType._Dialogue_Panel.SetValueChangedDelegate(_Dialogue_Panel_Del);
		base.Enter (entityType);
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		if((int)btn.Data==1)
		{
			entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,pos,Time.deltaTime*entityType.speed);
			if(Vector3.Distance(entityType._Cursor.transform.position,pos)<1f&&!IsAnim)
			{
				GameTools.DoAnimation(cloneTextObj,1f,0f);
				btn.SetValueChangedDelegate(buttonChange);
				taskAim aim=entityType._Cursor.GetComponent<taskAim>();
				aim.StartAnim();
				IsAnim=true;
			}
		}
		
		base.Execute (entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		
		entityType.DestroyGameObject(cloneTextObj);	
		btn.RemoveValueChangedDelegate(buttonChange);
		entityType._Dialogue_Panel.RemoveValueChangedDelegate(_Dialogue_Panel_Del);
		entityType.DestroyGameObject(null);
		base.Exit (entityType);	
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	public void buttonChange(IUIObject obj)
	{
		
		
		 _TaskRemind._viewNavtion.worldBack();
		
		_TaskRemind.GetFSM().ChangeState(joinCityEndStep.Instance());
		
		
		
		
	}
	
	public void _Dialogue_Panel_Del(IUIObject obj)
	{
		
		
		// Any dialogue panel change sets Data to 1, and repeated changes leave it there.
		btn.Data=1;
		
	}
	
}
