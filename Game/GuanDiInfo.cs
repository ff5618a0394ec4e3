/*
 * Runs the residence walkthrough of the NewUserTask state machine: a marker is moved across the
 * screen, and the player is led through opening the residence, upgrading it, collecting tax,
 * forced collection, clearing the cooldown and going back. The current step is an integer kept in
 * the marker button's Data, running from 29 up to 56. Execute runs every frame: it moves the
 * background or the marker toward _destPostion and, on arrival, shows a hint and hooks
 * taskRemindButton. Clicks and panel callbacks move Data forward, while Execute also polls static
 * success flags on other classes. The last click switches to GuanDiJieShaoEnd.
 */
using UnityEngine;
/// <summary>
/// 官邸介绍
/// </summary>
public class GuanDiInfo : State<NewUserTask>{
	
	/// <summary>
	/// Created lazily and reused, so every field keeps its value between runs of this state; Enter
	/// resets the ones the steps depend on.
	/// </summary>
	private static GuanDiInfo m_instance;
	/// <summary>
	/// Saved in Enter so the UI callbacks, which only receive the clicked object, can reach the
	/// entity's panels and buttons.
	/// </summary>
	private NewUserTask _NewUserTask;
	/// <summary>
	/// Its Data is the step counter: every branch of Execute and of taskRemindButton is chosen by
	/// comparing it to a step number.
	/// </summary>
	private UIButton _taskRemindButton;
	private Transform _transform;
	private Vector3 _destPostion;
	private float speed;
	/// <summary>
	/// Each arrival check in Execute requires a specific IsAnim value, and the step before sets
	/// that value; if a step leaves the wrong value, arrival is never detected and the walkthrough
	/// stops there.
	/// </summary>
	private bool IsAnim;
	private SimpleSprite _sprite;
	private Vector3 _tempVector3;
	
	private int IsStepSucess;
	//判断服务器是否返回
	private bool IsNetWork;
	
	/// <summary>
	/// The hint texts below are written into the left or right panel, or the floating text, as
	/// their steps arrive.
	/// </summary>
	private string MoveGunDiStr              = "官邸是城池最重要的建筑,任何建筑等级都不能超过它.";
	private string MoveLevelUpStr            = "升级官邸,需要消耗银币";
    private string MoveZhengShui             = "在官邸中可以征税,来获取银币资源!";
	private string MoveZhengShou             = "每日凌晨会为您补充征税次数,升级官邸可提升征收次数上限!";
	private string MoveQiangZheng            = "强征不受征收上限限制,但需要花费金币.";
	private string MoveCleanCd               = "如果征收CD已满,可以通过'清除CD'功能进行清除,需要花费金币.";
	private string MovePanelClean            = "清除按钮在这里噢!";
	private string MovePnaelBack             = "官邸介绍完喽!";
	private string TwoEnterQiangZheng        = "强征2次确认";
	
	
	/// <summary>
	/// Creates the single instance on the first call and returns the same object afterwards.
	/// </summary>
	public static GuanDiInfo Instance(){
		
		if(m_instance == null){
			
			m_instance = new GuanDiInfo();
		}
		return m_instance;
	}
	
	
	/// <summary>
	/// Builds the marker and the floating text object, sets step 29, and clears both side panels so
	/// each step can fill and bring in its own text.
	/// </summary>
	public override void Enter (NewUserTask entityType)
	{
		Debug.LogWarning("官邸介绍强制阶段开始");
		IsNetWork = false;
		// The marker must be cloned first, because _transform, _taskRemindButton and _sprite are
		// all read from it.
		entityType._taskRemindObject = entityType._cloneTaskRemind (new Vector3(0,0,-24), Quaternion.identity);
		_transform = entityType._taskRemindObject.transform;
		_taskRemindButton = entityType._taskRemindObject.GetComponentInChildren<UIButton>();
		_sprite = _transform.GetComponentInChildren<SimpleSprite>();
		_sprite.Hide(true);
		// Step 29 is the entry step; Execute leaves it once the main panel stops transitioning.
		_taskRemindButton.Data=29;
		_destPostion = new Vector3(67.69715f,60.47433f,-24);
		speed =1.5f;
		IsAnim = false;
		GameTools.AutoTap (entityType._magic_book_back);
		
		_NewUserTask = entityType;
		entityType._taskRemindTextObject = entityType._cloneTaskRemindText (new Vector3(0,0,-24), Quaternion.identity);
		// The floating text starts hidden; later steps show it with their own text and position.
		entityType.IsHideTaskRemindText(true,string.Empty,new Vector3(0,0,-24));
		_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite>();
		// Zeroing before adding the offset keeps the sprite's position the same on every entry
		// instead of adding to where it was.
		_sprite.transform.localPosition = Vector3.zero;
		_sprite.transform.localPosition += new Vector3(40.49632f,14.50603f,-15.90104f);
		
		entityType._leftButton.Hide(true);
		entityType._leftButtonSprite.Hide(true);
		entityType._leftText.Text = string.Empty;
		entityType._rightButton.Hide(true);
		entityType._rightButtonSprite.Hide(true);
		entityType._rightText.Text = string.Empty;
		base.Enter (entityType);
	}
	
	/// <summary>
	/// Picks at most one branch per frame by the step in Data; steps that wait for a click or
	/// callback (32, 33, 35, 39, 41, 44, 45, 47, 50, 53, 56) match no branch and only reach
	/// base.Execute.
	/// </summary>
	public override void Execute (NewUserTask entityType)
	{
	    //随动面板
		if(!((UIPanelBase)entityType._Task_Main_Panel).IsTransitioning && (int)((AutoSpriteControlBase)_taskRemindButton).Data==29){
			_destPostion = new Vector3(15.8867f,-122, entityType._BgPanel.transform.position.z);
			_taskRemindButton.Data = 30;
		}
		
		if((int)((AutoSpriteControlBase)_taskRemindButton).Data==30){
			// Lerp with fraction deltaTime*speed closes a fixed share of the remaining gap each
			// frame; e.g. speed 1.5 at 60 fps gives 0.025, so about 2.5% per frame. The motion
			// slows as it approaches and never lands exactly, which is why arrival is tested as
			// distance under 1.
			entityType._BgPanel.transform.position = Vector3.Lerp(entityType._BgPanel.transform.position,_destPostion,Time.deltaTime * speed);
			// On arrival it stops moving the background and starts moving the marker at speed 20,
			// with IsAnim set true as the step-31 check requires.
			if(Vector3.Distance(entityType._BgPanel.transform.position,_destPostion)<1 && !IsAnim){
				_taskRemindButton.Data = 31;
				speed = 20;
				_destPostion = new Vector3(-8.065643f,30.91742f,-24);
				IsAnim = true;
			}
			
		}else if((int)((AutoSpriteControlBase)_taskRemindButton).Data==31){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && IsAnim){
				
				entityType._leftText.Text = MoveGunDiStr;
				entityType.leftMgr.BringIn("_leftPanel");
				
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 32;
				// The click handler removes itself in each of its branches, so every arrival hooks
				// it again.
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				_sprite.Hide(false);
				IsAnim = false;
			}
			
		}
		else if((int)((AutoSpriteControlBase)_taskRemindButton).Data==34 && !((UIPanelBase)_NewUserTask._level_panel).IsTransitioning){
			int mainLevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbMainLevel;
			// With the main building already above level 1, the upgrade part is skipped: this sets
			// up step 37 exactly as the step-36 branch does.
			if(mainLevel>1){
				_taskRemindButton.Data = 37;
				BuildingLevelUp.mainBuildingLvUpSucess = false;
				speed = 8f;
				_destPostion = new Vector3(-123.9963f,-73.95383f,-24);
				_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite>();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition += new Vector3(40.49632f,14.50603f,-15.90104f);
				IsAnim = true;
			}else{
				_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
				if(Vector3.Distance(_transform.position,_destPostion)<1 && !IsAnim){
					taskAim aim = _transform.GetComponent<taskAim>();
					aim.StartAnim();
					_taskRemindButton.Data = 35;
					_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
					_sprite.Hide(false);
					IsAnim = true;
					entityType._leftText.Text = MoveLevelUpStr;
					entityType.leftMgr.BringIn("_leftPanel");
				}
			}
		}else if((int)_taskRemindButton.Data==36 && BuildingLevelUp.mainBuildingLvUpSucess){
			_taskRemindButton.Data = 37;
			BuildingLevelUp.mainBuildingLvUpSucess = false;
			speed = 8f;
			_destPostion = new Vector3(-123.9963f,-73.95383f,-24);
			_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite>();
			_sprite.transform.localPosition = Vector3.zero;
			_sprite.transform.localPosition += new Vector3(40.49632f,14.50603f,-15.90104f);
			IsAnim = true;
		}
		else if((int)_taskRemindButton.Data==37){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && IsAnim){
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 38;
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				IsAnim = true;
				entityType._rightText.Text = MoveZhengShui;
				entityType.rightMgr.BringIn("_rightPanel");
			}
		}
		else if((int)_taskRemindButton.Data==40 && !((UIPanelBase)entityType._ZhengShui_Panel).IsTransitioning){
			int _cbMatchType = GameDatas.tServerUserData._CMD_GR_TeachState.State;
			if(_cbMatchType == 6){
				
				
			    _transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
				if(Vector3.Distance(_transform.position,_destPostion)<1 && IsAnim){
					taskAim aim = _transform.GetComponent<taskAim>();
					aim.StartAnim();
					_taskRemindButton.Data = 41;
					_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
					IsAnim = false;
					entityType._leftText.Text = MoveZhengShou;
				    entityType.leftMgr.BringIn("_leftPanel");
				}
			
			 
			}
		}else if((int)_taskRemindButton.Data==42 && Revenue.IsZhengShuiSucess){
			_taskRemindButton.Data = 43;
			Revenue.IsZhengShuiSucess = false;
			speed = 3f;
			_destPostion = new Vector3(238.8375f,76.95432f,-24);
			_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite>();
			_sprite.transform.localPosition = Vector3.zero;
			_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
			IsAnim = true;
		}else if((int)_taskRemindButton.Data==43){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && IsAnim){
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 44;
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				IsAnim = false;
				entityType._leftText.Text = MoveQiangZheng;
				entityType.leftMgr.BringIn("_leftPanel");
			}
		}else if((int)_taskRemindButton.Data==46 && !((UIPanelBase)entityType._ShowDialoguePnael).IsTransitioning){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && !IsAnim){
				entityType.IsHideTaskRemindText(false,TwoEnterQiangZheng,new Vector3(155.7855f,86.18005f,-24));
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 47;
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				IsAnim = true;
			}
		}else if((int)_taskRemindButton.Data==48 && Revenue.IsQiangZhengSucess){
			_taskRemindButton.Data = 49;
			Revenue.IsZhengShuiSucess = false;
			speed = 8f;
			_destPostion = new Vector3(290.6f,-29.7f,-24);
			_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite>();
			_sprite.transform.localPosition = Vector3.zero;
			_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
			IsAnim = false;
		}else if((int)_taskRemindButton.Data==49){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && !IsAnim){
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 50;
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				IsAnim = true;
				entityType._leftText.Text = MoveCleanCd;
				entityType.leftMgr.BringIn("_leftPanel");
			}
		}else if((int)_taskRemindButton.Data==52){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && IsAnim){
				entityType.IsHideTaskRemindText(false,MovePanelClean,new Vector3(0,0,-24));
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 53;
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				IsAnim = false;
			}
		}else if((int)_taskRemindButton.Data==54 && CleanCd.IsClearnRevenueCdSucess){
			_taskRemindButton.Data = 55;	
			speed = 8f;
			_destPostion = new Vector3(346.8879f,206.2995f,-24);
			_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite>();
			_sprite.transform.localPosition = Vector3.zero;
			_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
			IsAnim = false;
			CleanCd.IsClearnRevenueCdSucess = false;
		}else if((int)_taskRemindButton.Data==55){
			_transform.position = Vector3.Lerp(_transform.position,_destPostion,Time.deltaTime * speed);
			if(Vector3.Distance(_transform.position,_destPostion)<1 && !IsAnim){
				entityType.IsHideTaskRemindText(false,MovePnaelBack,new Vector3(178.9843f,172.3585f,-24));
				taskAim aim = _transform.GetComponent<taskAim>();
				aim.StartAnim();
				_taskRemindButton.Data = 56;
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				IsAnim = true;
			}
		}
		
		
		base.Execute (entityType);
	}
	
	/// <summary>
	/// Clears the static success flags so a later run does not find a success left over from this
	/// one.
	/// </summary>
	public override void Exit (NewUserTask entityType)
	{
		CleanCd.IsClearnRevenueCdSucess = false;
		Revenue.IsQiangZhengSucess = false;
		base.Exit (entityType);
	}
	
	public override bool  OnMessage(NewUserTask entityType,Telegram telegram)
	{
		return base.OnMessage (entityType,telegram);
	}
	
	
	//蒙板按钮回调
	public void taskRemindButton(IUIObject obj){
		
		UIButton  bt = (UIButton)obj;
		int index = (int)bt.Data;
		if(index == 32){
		    Debug.LogWarning("点击了官邸按钮");
			 taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			// Background controls are disabled only for the length of the panel change and turned
			// back on right after.
			_NewUserTask._BgPanel.controlIsEnabled = false;
			GameTools.AutoUIBtnChangePanel(_NewUserTask._Residence_btn);
			_NewUserTask._BgPanel.controlIsEnabled = true;
			
			_taskRemindButton.Data = 33;
			// The walkthrough continues at step 34 when the level panel fires level_panel.
			_NewUserTask._level_panel.AddValueChangedDelegate(level_panel);
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			_NewUserTask.leftMgr.Dismiss();
		}else if(index == 35){
			 taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			// Taps the level-up button; step 36 then polls for the upgrade result.
			GameTools.AutoTap (_NewUserTask._BuildingLevelUp._levelUp);
		    _taskRemindButton.Data = 36;
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			_NewUserTask.leftMgr.Dismiss();
		}else if(index == 38){
			 taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			//征税建筑	
			GameTools.AutoTap(_NewUserTask._BuildingLevelUp.buttons[0]);
		     _taskRemindButton.Data = 39;
			// ZhengShui_Panel decides whether the tutorial goes to step 40 or straight to 43.
			_NewUserTask._ZhengShui_Panel.AddValueChangedDelegate(ZhengShui_Panel);
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			_NewUserTask.rightMgr.Dismiss();
		}else if(index == 41){
			 taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			GameTools.AutoTap(_NewUserTask._Zs_btn);
		    _taskRemindButton.Data = 42;
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			_NewUserTask.leftMgr.Dismiss();
		}else if(index == 44){
			_NewUserTask.IsHideTaskRemindText(true,"1111",new Vector3(0,0,-24));
			 taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			// When IsNetWork is true the forced-collection button is tapped and the dialogue panel
			// callback is awaited; otherwise it skips to step 49 and raises IsQiangZhengSucess
			// itself.
			if(IsNetWork){
				GameTools.AutoTap (_NewUserTask._Qzzs_btn);
			    _taskRemindButton.Data = 45;
				_NewUserTask._ShowDialoguePnael.SetValueChangedDelegate(ShowDialoguePnael);
			}else{
				_taskRemindButton.Data = 49;
				Revenue.IsQiangZhengSucess = true;
				speed = 8f;
				_destPostion = new Vector3(266.2776f,-36.2137f,-24);
				_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
				IsAnim = false;
				Debug.LogWarning("tttttttttttttttttttttttttttttttttttttttttttttttt");
			}
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			_NewUserTask.leftMgr.Dismiss();
		}else if(index == 47){
			_NewUserTask.IsHideTaskRemindText(true,"1111",new Vector3(0,0,-24));
			 taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			GameTools.AutoTap (_NewUserTask._EnterButton);
		    _taskRemindButton.Data = 48;
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
		}else if(index == 50){
			_NewUserTask.IsHideTaskRemindText(true,"1111",new Vector3(0,0,-24));
			taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			// Both paths go straight to step 55 with the final target, passing over steps 52 to
			// 54, and raise the CleanCd flag.
			if(IsNetWork){
				_taskRemindButton.Data = 55;	
				CleanCd.IsClearnRevenueCdSucess = true;
				speed = 8f;
				_destPostion = new Vector3(346.8879f,206.2995f,-24);
				_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
				IsAnim = false;
			}else{
				_taskRemindButton.Data = 55;	
				CleanCd.IsClearnRevenueCdSucess = true;
				speed = 8f;
				_destPostion = new Vector3(346.8879f,206.2995f,-24);
				_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
				IsAnim = false;
			}
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			_NewUserTask.leftMgr.Dismiss();
			
		}else if(index == 53){//清除CD界面
			 _NewUserTask.IsHideTaskRemindText(true,"1111",new Vector3(0,0,-24));
			taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			 GameTools.AutoTap (_NewUserTask._EnterButton);
		    _taskRemindButton.Data = 54;
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
		}else if(index == 56){
			_NewUserTask.IsHideTaskRemindText(true,"1111",new Vector3(0,0,-24));
			 // Marks the teaching state finished on both the entity's copy and GameDatas, then
			 // sends it with cmdtoServer.
			 _NewUserTask._CMD_GR_TeachState.Isfinish=1;
			GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1 = 1;
			_NewUserTask.cmdtoServer();
			taskAim aim = _transform.GetComponent<taskAim>();
			 aim.StopAnim();
			GameTools.AutoTap(_NewUserTask._back_btn);
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
			// The marker and text objects are destroyed before the state change; GuanDiJieShaoEnd
			// does not use them.
			_NewUserTask.GameDestroy(_NewUserTask._taskRemindObject);
			_NewUserTask.GameDestroyText(_NewUserTask._taskRemindTextObject.gameObject);
		    //退出当前状态
			_NewUserTask.GetFSM().ChangeState(GuanDiJieShaoEnd.Instance());
		}
	}
	
	/// <summary>
	/// Fires from the dialogue panel after step 45, sets step 46 and removes itself. IsAnim is left
	/// false from the step-43 arrival, which is the value the step-46 check needs.
	/// </summary>
	public void ShowDialoguePnael(IUIObject obj){
		_taskRemindButton.Data = 46;
		_NewUserTask._ShowDialoguePnael.RemoveValueChangedDelegate(ShowDialoguePnael);
		speed = 3f;
		_destPostion = new Vector3(-29.45587f,-22.52272f,-24);
		_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
		_sprite.transform.localPosition = Vector3.zero;
		_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
	}
	
/// <summary>
/// Same as ShowDialoguePnael but for step 52; the step-52 check needs IsAnim true.
/// </summary>
public void ShowDialoguePnaelCd(IUIObject obj){
		_taskRemindButton.Data = 52;
		_NewUserTask._ShowDialoguePnael.RemoveValueChangedDelegate(ShowDialoguePnaelCd);
		speed = 3f;
		_destPostion = new Vector3(-29.45587f,-22.52272f,-24);
		_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
		_sprite.transform.localPosition = Vector3.zero;
		_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
	}
	
	/// <summary>
	/// Teach state 5 sends completion to the server and goes to step 40. State 6 jumps to step 43
	/// with IsAnim true, as that step's check needs. Any other state leaves step 39 and keeps this
	/// handler hooked.
	/// </summary>
	public void ZhengShui_Panel(IUIObject obj){
		int _cbMatchType = GameDatas.tServerUserData._CMD_GR_TeachState.State;
			if(_cbMatchType == 5){
				_NewUserTask._CMD_GR_TeachState.Isfinish=1;
				_NewUserTask._CMD_GR_TeachState.TCHnum1 = 1;
			    GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1 = 1;
				_NewUserTask.cmdtoServer();
				_taskRemindButton.Data = 40;
				_NewUserTask._ZhengShui_Panel.RemoveValueChangedDelegate(ZhengShui_Panel);
				speed = 8f;
				_destPostion = new Vector3(242.7149f,119.8919f,-24);
				_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition = new Vector3(40.49632f,14.50603f,-15.90104f);
			}else if(_cbMatchType == 6){
				_taskRemindButton.Data = 43;
				Revenue.IsZhengShuiSucess = false;
				speed = 8f;
				_destPostion = new Vector3(238.8375f,76.95432f,-24);
				_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
				IsAnim = true;
			}
	}
	
	/// <summary>
	/// Fires once the level panel changes, sets step 34 and removes itself. IsAnim is still false
	/// from the step-31 arrival, which the non-upgrade path of step 34 needs.
	/// </summary>
	public void level_panel(IUIObject obj){
		_taskRemindButton.Data = 34;
		_NewUserTask._level_panel.RemoveValueChangedDelegate(level_panel);
		speed = 3f;
		_destPostion = new Vector3(149.878f,137.5101f,-24);
		_sprite = _NewUserTask._taskRemindObject.GetComponentInChildren<SimpleSprite>();
		_sprite.transform.localPosition = Vector3.zero;
		_sprite.transform.localPosition =  new Vector3(40.49632f,14.50603f,-15.90104f);
	}
	
}
