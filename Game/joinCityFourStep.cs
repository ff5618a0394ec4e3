/*
 * Walks the player through joining the arena city, keeping the stage in the cursor button's Data.
 * At -1 it waits for the dialogue panel; at 1 it moves to the join-city button and waits for a
 * click; at 2 it moves to the back button; at 3 it waits for a click there, which switches to
 * joinCityFiveStep. Enter shows the JoinCity_Three bubble, and the second bubble gets its
 * JoinCity_Four text only when the cursor reaches the back button. IsAnim turns true at the first
 * arrival and false at the second, so each arrival block runs once.
 */
using UnityEngine;

public class joinCityFourStep : State<TaskRemind>
{
	private static joinCityFourStep m_instance;
	private Vector3 pos;
	private TaskRemind _TaskRemind;
	private UIButton btn; 
	
	public GameObject cloneTextObj;
	bool IsAnim;
	public static joinCityFourStep Instance()
	{  
		if (null == m_instance)
		{
			m_instance=new joinCityFourStep();
		}
		return m_instance;
	}
	
	public override void Enter (TaskRemind entityType)
	{	
		IsAnim=false;
		cloneTextObj=entityType.InstantiateObj();
		cloneTextObj.transform.localScale=Vector3.zero;
		cloneTextObj.transform.position=new Vector3(268.2534f,31.529787f,-144.0032f);
		SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
		text.Text= "[#ffffff]"+entityType.GetTaskText(TASK_TEXT.JoinCity_Three);
		
		
		_TaskRemind=entityType;
		
		btn=entityType._Cursor.GetComponentInChildren<UIButton>();
		btn.Data=-1;
		
		entityType._Dialogue_Panel.SetValueChangedDelegate(_Dialogue_Panel_Del);
		base.Enter (entityType);
	}
	
	public override void Execute (TaskRemind entityType)
	{
		
		if((int)btn.Data==1)
		{
			// In this visit Data becomes 1 only in _Dialogue_Panel_Del, which sets pos first, so
			// this branch always has a target.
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
		
		if((int)btn.Data==2)
		{
			entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,pos,Time.deltaTime*entityType.speed);
			if(Vector3.Distance(entityType._Cursor.transform.position,pos)<1f&&IsAnim)
			{
				// buttonChange is still registered from stage 1, so the click at stage 3 reaches
				// it without a new registration.
				btn.Data=3;
				
				GameTools.DoAnimation(cloneTextObj,1f,0f);
				SpriteText text=cloneTextObj.GetComponentInChildren<SpriteText>();	
				text.Text= "[#ffffff]"+entityType.GetTaskText(TASK_TEXT.JoinCity_Four);
				Debug.Log("4444444444444444444444");
				taskAim aim=entityType._Cursor.GetComponent<taskAim>();
				aim.StartAnim();
				IsAnim=false;
				
			}
		}
		
		if((int)btn.Data==4)
		{
			entityType._Cursor.transform.position=Vector3.Lerp(entityType._Cursor.transform.position,pos,Time.deltaTime*entityType.speed);
			if(Vector3.Distance(entityType._Cursor.transform.position,pos)<1f&&!IsAnim)
			{
				Debug.Log("5555555555555555555");
				taskAim aim=entityType._Cursor.GetComponent<taskAim>();
				aim.StartAnim();
				IsAnim=true;
				btn.Data=5;
			}
		}
			
		
		base.Execute (entityType);
	}
	
	public override void Exit (TaskRemind entityType)
	{
		
		entityType.DestroyGameObject(cloneTextObj);
		btn.RemoveValueChangedDelegate(buttonChange);
		entityType._Dialogue_Panel.RemoveValueChangedDelegate(_Dialogue_Panel_Del);
		base.Exit (entityType);
	}
	
 	public override bool  OnMessage(   TaskRemind entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
	
	public void buttonChange(IUIObject obj)
	{
		
		
		
		if((int)btn.Data==1)
		{
			
			// Data 1 is the click on the join-city button: it runs joinArnaCityLogic, retargets
			// the cursor to the back button, and replaces the bubble with an empty, zero-scaled
			// one that Execute fills in at stage 2.
			_TaskRemind._BuildingLevelUp.joinArnaCityLogic();
			pos=new Vector3(_TaskRemind._BackButton.transform.position.x,_TaskRemind._BackButton.transform.position.y,-160);
			_TaskRemind.DestroyGameObject(cloneTextObj);
			cloneTextObj=_TaskRemind.InstantiateObj();
			cloneTextObj.transform.localScale=Vector3.zero;
			cloneTextObj.transform.position=new Vector3(261.4634f,165.5962f,-144.0032f);
			btn.Data=2;
			
		}
		
		if((int)btn.Data==3)
		{
			
			btn.Data=4;
			_TaskRemind._viewNavtion.dialogueBack();
			_TaskRemind.GetFSM().ChangeState(joinCityFiveStep.Instance());
		}
		
		
		
		
	}
	
	public void _Dialogue_Panel_Del(IUIObject obj)
	{
		
		// Only the first dialogue change, while Data is still -1, picks the join-city target;
		// later changes are ignored.
		if((int)btn.Data==-1)
		{
			pos=new Vector3(_TaskRemind._JoinCityBtn.transform.position.x,_TaskRemind._JoinCityBtn.transform.position.y,-160);
			btn.Data=1;
		}
		
	}
	
}
