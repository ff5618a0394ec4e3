/*
 * Drives the fourth equip tutorial step as a small stage machine kept in the cursor button's Data.
 * Stage -1 waits for entityType.isInvoke. Stage 1 waits for the wear-equip panel to change. Stage
 * 2 moves the cursor onto the wear button. Stage 3 waits for a tap that sends the change-equip
 * request. Stage 4 moves the cursor toward the back button once ChangeEquip.changeEquipState is
 * set. Stage 5 waits for a tap that closes the book and enters TaskRemind_EquipEndState. Execute,
 * WearEquipPanelDelegate and buttonChange each change Data only from the stage they test for.
 */
using UnityEngine;

public class TaskRemind_EquipFourState : State<TaskRemind> {
    private static TaskRemind_EquipFourState m_instance;
    private TaskRemind _taskRemind;
    private UIButton btn;
    /// <summary>
    /// Wear button position at the cursor's z, filled by WearEquipPanelDelegate and used as the
    /// stage-2 target.
    /// </summary>
    private Vector3 destPos;	//设备的按钮
    /// <summary>
    /// Set on Enter to 15 units left of the back button, at the cursor's z, and used as the stage-4
    /// target.
    /// </summary>
    private Vector3 backDestPos;	//back的按钮
    /// <summary>
    /// Holds whichever hint text is shown now; each new one overwrites the reference, so only the
    /// latest can be destroyed later.
    /// </summary>
    public GameObject cloneTextObj;
    /// <summary>
    /// Keeps the stage-2 arrival block from repeating, and must be true before the stage-4 arrival
    /// block can run.
    /// </summary>
    private bool IsAnim = false;
    public TaskRemind_EquipFourState()
    {
    }

    public static TaskRemind_EquipFourState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_EquipFourState();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
		// The same instance serves every visit, so IsAnim and the button stage are reset here.
		IsAnim = false;
        Debug.Log("阶段FOUR");

		backDestPos = new Vector3(entityType._magic_book_back.transform.position.x - 15.0f, entityType._magic_book_back.transform.position.y, entityType._Cursor.transform.position.z); //back的位置

		_taskRemind = entityType;
		// Stays registered until buttonChange removes it after the request is sent.
		entityType._WearEquip_Panel.SetValueChangedDelegate(WearEquipPanelDelegate);
		
		// The cursor's own button carries the stage number as a boxed int, and every reader casts
		// it back with (int).
		btn = entityType._Cursor.GetComponentInChildren<UIButton>();
		btn.Data = -1;     //手指移动
		
		entityType.invokeMethods(0.0f);
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType)
    {
		// Stage -1 to 1: bring in the wear-equip panel once entityType.isInvoke becomes true.
		if(entityType.isInvoke == true && (int)btn.Data  == -1)
		{
			entityType._WearEquip_Mgr.BringIn(entityType._WearEquip_Panel);
			btn.Data = 1;
		}
		
		
		if((int)btn.Data == 2)	      
		{
			// Lerp at a fixed 3.5 rate, so the cursor slows as it nears destPos; the 1-unit
			// distance check ends the approach.
			entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position,destPos,Time.deltaTime * 3.5f);
			
			if(Vector3.Distance(entityType._Cursor.transform.position,destPos) < 1f  && (!IsAnim))
			{
				//开锁动画
				GameTools.DoAnimation(cloneTextObj,1f,0f);
				
				// The tap handler is hooked only on arrival, so taps during the approach do not
				// reach buttonChange.
				btn.SetValueChangedDelegate(buttonChange);
				btn.Data = 3;     //设备按钮
				
				taskAim ta = entityType._Cursor.GetComponent<taskAim>();
				ta.StartAnim();
				IsAnim = true;
			}	
		}
		
		
		//手指远离设备按钮 == 4
		if((int)btn.Data == 4 && ChangeEquip.changeEquipState)
		{
			// Stage 4 also waits for ChangeEquip.changeEquipState, then glides toward backDestPos
			// at the entity's speed.
			entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, backDestPos ,Time.deltaTime * entityType.speed);
			if( Vector3.Distance(entityType._Cursor.transform.position, backDestPos ) < 1.0f && ((int)btn.Data == 4) && IsAnim) 
			{
				
				// Second hint, at a fixed position, showing the Equip_Four text once the cursor
				// reaches the back button.
				cloneTextObj = _taskRemind.InstantiateObj();
				cloneTextObj.transform.localScale = Vector3.zero;
				cloneTextObj.transform.position = new Vector3(117.0105f,163.7111f,-144.0032f);
				
				SpriteText st = cloneTextObj.GetComponentInChildren<SpriteText>();
				st.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Equip_Four);
				
				
				GameTools.DoAnimation(cloneTextObj,1f,0f);
				btn.Data = 5;     //返回按钮
				
				taskAim ta = entityType._Cursor.GetComponent<taskAim>();
				ta.StartAnim();
				// Cleared so this arrival block runs once; moving to stage 5 also stops the outer
				// check.
				IsAnim = false;
				
				
			}
			
		}
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType)
    {
		// Destroys the hint still referenced here; the stage-2 hint was already destroyed in
		// buttonChange.
		_taskRemind.DestroyGameObject(cloneTextObj);
		_taskRemind.DestroyGameObject(null);
		
		// Unhooks buttonChange, which was set on the cursor button in stage 2.
		btn.RemoveValueChangedDelegate(buttonChange);
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
	
	
	/// <summary>
	/// Runs on each change of the wear-equip panel. It shows the Equip_Three hint, previews the
	/// item in inventory slot 107 on the wear attribute view, records the wear button position, and
	/// moves stage 1 to 2.
	/// </summary>
	public void WearEquipPanelDelegate(IUIObject obj)
	{
		cloneTextObj = _taskRemind.InstantiateObj();
		cloneTextObj.transform.localScale = Vector3.zero;
		cloneTextObj.transform.position = new Vector3(105.4999f,-88.11028f,-144.0032f);
		
		cloneTextObj.name = "WearEquipPanelDelegate ";
		
		SpriteText st = cloneTextObj.GetComponentInChildren<SpriteText>();
		st.Text = "[#ffffff]" + _taskRemind.GetTaskText(TASK_TEXT.Equip_Three);
		
		int itemid = (int)GameDatas.tServerUserData.c_gr_iteminf[107].dwItemId;
		_taskRemind._itemSave._WearAttribute.UpdateImage(itemid);
		_taskRemind._itemSave._WearAttribute.UpdateAttribute( itemid, 107,_taskRemind._itemSave._WearContinatMul,false);
		
		destPos = new Vector3(_taskRemind._WearEquip_btn.transform.position.x, _taskRemind._WearEquip_btn.transform.position.y, _taskRemind._Cursor.transform.position.z); //设备按钮的位置
		// Only stage 1 advances, so later panel changes refresh the preview and target without
		// restarting the approach.
		if((int)btn.Data == 1)
		{
			btn.Data = 2;
		}
	}
	
	public void buttonChange(IUIObject obj)
	{
		// This local btn is the sender, so the stage is read from whichever button fired.
		UIButton btn =(UIButton)obj;
		int mark = (int)btn.Data;
		if(mark == 3)
		{
			// Stage 3: build a change-equip request that moves the item from slot 107 into the
			// slot matching its equipment type.
			_taskRemind._itemSave.cmd_gr_RequestInlay = new CMD_GR_RequestChgEquip();
			int Dsid = (int)GameDatas.tServerUserData.c_gr_iteminf[107].dwItemId;
			
			_taskRemind._itemSave.cmd_gr_RequestInlay.dwSrcEquipId = (uint)Dsid;
			_taskRemind._itemSave.cmd_gr_RequestInlay.cbSrcIndex = 107;
			
			int Dtype = 0;
			// Reads the Type column of DT_EqpmntInf for that item ID; the last row read wins, and
			// with no row Dtype stays 0.
			Mono.Data.Sqlite.SqliteDataReader read = ClientSqllite.db.SelectWhere("DT_EqpmntInf", new string[1]{"Type"}, new string[1]{"ID"},new string[1]{"="},new string[1] {Dsid + string.Empty});
			while(read.Read())
			{
				Dtype = read.GetInt32(read.GetOrdinal("Type"));
			}
			
			// Types 0 to 6 are kept as the destination slot index; any other value becomes -1.
			switch(Dtype)
			{
				case 0: Dtype = 0;break;
				case 1: Dtype = 1;break;
				case 2: Dtype = 2;break;
				case 3: Dtype = 3;break;
				case 4: Dtype = 4;break;
				case 5: Dtype = 5;break;
				case 6: Dtype = 6;break;
				default:Dtype = -1;break;
			}
			CMD_GR_ItemInf gr =  GameDatas.tServerUserData.c_gr_iteminf[Dtype];
			
			// An empty destination slot (dwItemId 0) gets the fixed id 16777215 instead of 0.
			if(gr.dwItemId == 0)
			{
				_taskRemind._itemSave.cmd_gr_RequestInlay.dwDesEquipId = 16777215;
			}
			else
			{
				_taskRemind._itemSave.cmd_gr_RequestInlay.dwDesEquipId = gr.dwItemId;
			}
			_taskRemind._itemSave.cmd_gr_RequestInlay.cbDesIndex = (byte)Dtype;
			_taskRemind._itemSave.actionType = 1;     //装备
			Debug.Log ("Src {SrcID:[" + _taskRemind._itemSave.cmd_gr_RequestInlay.dwSrcEquipId + "], SrcIndex:[" 
				+ _taskRemind._itemSave.cmd_gr_RequestInlay.cbSrcIndex + "]}" + "Dest {DestID:["  
				+ _taskRemind._itemSave.cmd_gr_RequestInlay.dwDesEquipId + "], DesIndex:[" 
				+ _taskRemind._itemSave.cmd_gr_RequestInlay.cbDesIndex + "]}");
			
			// Command 1 is sent when the destination slot is empty, and command 2 when it already
			// holds an item.
			if(gr.dwItemId == 0)
				_taskRemind._itemSave._changeEquip.CmdToServer(1, _taskRemind._itemSave.cmd_gr_RequestInlay);
			else
				_taskRemind._itemSave._changeEquip.CmdToServer(2, _taskRemind._itemSave.cmd_gr_RequestInlay);
			
			Debug.Log ("cloneTextObj@@@@@@@@@@@@ " + cloneTextObj.name);
			
			_taskRemind.DestroyGameObject(cloneTextObj);
			// Dropping the panel delegate here stops further hint texts and previews after the
			// request.
			_taskRemind._WearEquip_Panel.RemoveValueChangedDelegate(WearEquipPanelDelegate);
			btn.Data = 4;			//远离设备按钮
		}
		else if(mark == 5)
		{
			// Stage 5: close the magic book view and end the tutorial.
			_taskRemind._viewNavtion.magicClose();
			_taskRemind.GetFSM().ChangeState(TaskRemind_EquipEndState.Instance());
		}
		
	}
}
