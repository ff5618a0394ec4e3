/*
 * Walks a pointer object through a guided run of clicks, using the pointer button's Data value as
 * a step number from 9 to 16. Panel callbacks set a new destination, speed and step. Execute moves
 * the pointer toward that destination each frame. On arrival it starts the aim animation, shows a
 * hint and waits for a click. taskRemindButton taps the real button for the current step and
 * registers the callback that starts the next step. The step 16 click destroys the pointer
 * objects, switches to NewUserTaskIdle and sends the teach state to the server.
 */
using UnityEngine;

//20程远志副本右侧任务指引
public class ChengYuanZhiFuBen : State<NewUserTask>
{
		/// <summary>
		/// Instance() shares one object, so destination, speed and IsAnim carry over between Enter
		/// calls; Enter resets only IsDuiWuInfoSucess and the step.
		/// </summary>
		private static ChengYuanZhiFuBen m_instance;
		private NewUserTask _NewUserTask;
		
		private UIButton _taskRemindButton;
		private Transform _transform;
		private Vector3 _destPostion;
		private float speed;
		private bool IsAnim;
		private SimpleSprite _sprite;
		public string strHitJinGong = "请点击进攻!";
		public string strCreateTeme = "对手太过凶残!英雄还是组队护菊吧!";
		public string strBeginBattle = "开战!(最多有4名队友协助你进攻)";
		/// <summary>
		/// Set by the team-info panel callback and read by Execute only while the step is 14, so
		/// the move to step 15 happens once.
		/// </summary>
		bool IsDuiWuInfoSucess;

		public static ChengYuanZhiFuBen Instance()
		{
				if (m_instance == null) {
						m_instance = new ChengYuanZhiFuBen ();
				}
				return m_instance;
		}

		public override void Enter(NewUserTask entityType)
		{

				IsDuiWuInfoSucess = false;	
				_NewUserTask = entityType;
	            
				_transform = entityType._taskRemindObject.transform;
				_taskRemindButton = entityType._taskRemindObject.GetComponentInChildren <UIButton> ();
				// Data is an object holding the step number; every later check unboxes it with
				// (int).
				_taskRemindButton.Data = 9;
		        
				// Registered here and removed on arrival in step 9. Reopening the attack panel
				// after that does not send the pointer back to step 9.
				entityType._JinGong_GongLue_Panel.AddValueChangedDelegate(JinGong_GongLue_Panel);

				_sprite = entityType._taskRemindObject.GetComponentInChildren <SimpleSprite> ();
				_sprite.transform.localPosition = Vector3.zero;
				// Zeroing the position first makes the sprite end at exactly (60, 6, -15.90104)
				// from its parent, whatever offset an earlier state left.
				_sprite.transform.localPosition += new Vector3 (60, 6, -15.90104f);

				//右边请求隐藏
				entityType._leftButton.Hide (true);
				entityType._leftButtonSprite.Hide (true);
				entityType._leftText.Text = string.Empty;

				entityType._rightButton.Hide (true);
				entityType._rightButtonSprite.Hide (true);
				entityType._rightText.Text = string.Empty;
	
				base.Enter(entityType);
		}

		public override void Execute(NewUserTask entityType)
		{

				// Needs all three: the panel fired, the start-battle button exists, and the step
				// is 14. Clearing the flag afterwards stops this block from running again on later
				// frames.
				if (IsDuiWuInfoSucess && entityType._DuiWuInfo.kaizhan != null && (int)_taskRemindButton.Data == 14) {
						_taskRemindButton.Data = 15;

						taskAim _taskAim = _transform.GetComponent <taskAim>();
						_taskAim.StopAnim ();

						_destPostion = new Vector3 (223.2341f, -201.3945f, -24f);	
						IsAnim = false;
						speed = 4;
						IsDuiWuInfoSucess = false;
				}

				// Lerp moves the pointer a fraction deltaTime*speed of the remaining gap. At 60
				// fps and speed 4 that is about 6.7% per frame, so it slows as it nears the
				// target. The under-1-unit check plus IsAnim make the arrival block run once.
				if ((int)_taskRemindButton.Data == 9) {
						//目标坐标移动
						_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);	
						if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
								taskAim _taskAim = _transform.GetComponent <taskAim>();
								_taskAim.StartAnim ();
								IsAnim = true;
								_NewUserTask._JinGong_GongLue_Panel.RemoveValueChangedDelegate(JinGong_GongLue_Panel);
								_taskRemindButton.Data = 10;
								_NewUserTask.IsHideTaskRemindText (false,strHitJinGong,new Vector3(120.4256f,45.54199f,-24f));
						}
				} else if ((int)_taskRemindButton.Data == 12) {
						_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);	
						if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
								taskAim _taskAim = _transform.GetComponent <taskAim>();
								_taskAim.StartAnim ();
								IsAnim = true;
								_NewUserTask._ZhengZhan_CreateDuiWu_Panel.RemoveValueChangedDelegate(ZhengZhan_CreateDuiWu_Panel);
								_taskRemindButton.Data = 13;
								entityType._rightText.Text = strCreateTeme;  
								entityType.rightMgr.BringIn ("_rightPanel");
						}
				} else if ((int)_taskRemindButton.Data == 15) {
						_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);	
						if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
								taskAim _taskAim = _transform.GetComponent <taskAim>();
								_taskAim.StartAnim ();
								IsAnim = true;
								_NewUserTask._ZhengZhan_DuiWuInfo_Panel.RemoveValueChangedDelegate(ZhengZhan_DuiWuInfo_Panel);
								// The click handler was removed at the step 13 click, so it is
								// registered again before step 16 waits for input.
								_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
								_taskRemindButton.Data = 16;
								_NewUserTask.IsHideTaskRemindText (false,strBeginBattle,new Vector3(139.6788f,-125.0656f,-24f));
						}
				}
				base.Execute(entityType);
		}

		public override void Exit(NewUserTask entityType)
		{

				base.Exit(entityType);
		}

		public override bool OnMessage (NewUserTask entityType, Telegram telegram)
		{
				return base.OnMessage (entityType, telegram);
		}

		public void taskRemindButton(IUIObject obj)
		{
				UIButton button = (UIButton)obj;
				// Step 10 taps the attack button, drops the handler and waits for the create-team
				// panel, which moves to step 12 and registers the handler again.
				if ((int)button.Data == 10) {
						Debug.LogWarning ("点击进攻按钮");
						_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
						GameTools.AutoTap (_NewUserTask._jingongBtn);
					
						_NewUserTask._ZhengZhan_CreateDuiWu_Panel.AddValueChangedDelegate(ZhengZhan_CreateDuiWu_Panel);
						_taskRemindButton.Data = 11;
				_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0f,0f,-24f));
				}
				if ((int)button.Data == 13) {
						Debug.LogWarning ("点击创建队伍按钮");
						GameTools.AutoTap (_NewUserTask.CreateDuiWu);
						_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
						_taskRemindButton.Data = 14;
						_NewUserTask._ZhengZhan_DuiWuInfo_Panel.SetValueChangedDelegate(ZhengZhan_DuiWuInfo_Panel);

						// Turns the sprite 180 degrees about Y and puts the button 48 units to the
						// sprite's right and 24 units lower in z.
						Quaternion _Quaternion = Quaternion.AngleAxis (180, Vector3.up);
						_sprite = _transform.GetComponentInChildren <SimpleSprite> ();
						_sprite.transform.rotation = _Quaternion;
						_taskRemindButton.transform.position = new Vector3(_sprite.transform.position.x + 48, _sprite.transform.position.y, _sprite.transform.position.z + -24f);
						_NewUserTask.rightMgr.Dismiss();
				} else if ((int)button.Data == 16) {
						Debug.LogWarning ("点击开战按钮");
						GameTools.AutoTap (_NewUserTask._DuiWuInfo.kaizhan);
						_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
						// Final step: the pointer and its text are destroyed before the state
						// change, and the teach state is written to both copies before cmdtoServer
						// sends it.
						_NewUserTask.GameDestroy(_NewUserTask._taskRemindObject);
	        	_NewUserTask.GameDestroyText(_NewUserTask._taskRemindTextObject);
						_NewUserTask.GetFSM().ChangeState(NewUserTaskIdle.Instance());
						_NewUserTask._CMD_GR_TeachState.Isfinish = 1; 
						_NewUserTask._CMD_GR_TeachState.TCHnum1 = 1;
						GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1 = 1;
						_NewUserTask.cmdtoServer();
				}
		}
	
		/// <summary>
		/// Starts step 9. The handler is armed, the aim animation stops, and IsAnim is cleared so
		/// the arrival block in Execute can fire again.
		/// </summary>
		public void JinGong_GongLue_Panel(IUIObject obj)
		{
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				_taskRemindButton.Data = 9;
				
				taskAim _taskAim = _transform.GetComponent <taskAim>();
				_taskAim.StopAnim ();

				_destPostion = new Vector3 (-62.42794f, -24.98053f, -24f);	
				IsAnim = false;
				speed = 4;
		}

		/// <summary>
		/// Starts step 12 in the same way, with its own destination. This is the only place the
		/// handler is registered between the step 10 and step 13 clicks.
		/// </summary>
		public void ZhengZhan_CreateDuiWu_Panel(IUIObject obj)
		{
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				_taskRemindButton.Data = 12;

				taskAim _taskAim = _transform.GetComponent <taskAim>();
				_taskAim.StopAnim ();

				_destPostion = new Vector3 (-225.565f, 113.9326f, -24f);	
				IsAnim = false;
				speed = 4;
		}

		/// <summary>
		/// Only raises the flag; Execute makes the step change because it must also wait for the
		/// start-battle button to exist.
		/// </summary>
		public void ZhengZhan_DuiWuInfo_Panel(IUIObject obj)
		{
		    IsDuiWuInfoSucess = true;
		}

}
