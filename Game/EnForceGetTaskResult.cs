/*
 * Leads the player to open the main task list and claim its reward. Execute does nothing unless
 * two panel positions pass x thresholds, the main job line is at most 1, and TaskRemind.TaskFinish
 * is true. It creates the pointer when none exists. Steps then run through the Data value: 17
 * moves, 18 waits for a click on the task book, 19 is set by the task panel callback, and 20 waits
 * for a click on the reward. The reward click hands over to SendToServer, taps the reward button
 * and destroys the pointer objects.
 */
using UnityEngine;

//21强制领取任务
public class EnForceGetTaskResult : State<NewUserTask>
{
		private static EnForceGetTaskResult m_instance;
		private NewUserTask _NewUserTask;
		
		private UIButton _taskRemindButton;
		private Transform _transform;
		private Vector3 _destPostion;
		private float speed;
		private bool IsAnim;
		private SimpleSprite _sprite;
		private Vector3 _tempVector3;
		/// <summary>
		/// 0 after Enter and 21 after the reward click; at 21 Execute stops until
		/// TaskInfo.IsTaskSucess is true.
		/// </summary>
		int IsStepSucess;
		
		public string strHitBook = "英雄请点击主线任务.";
		public string strHitResult = "领取丰厚奖励!";

		public static EnForceGetTaskResult Instance()
		{
				if (m_instance == null) {
						m_instance = new EnForceGetTaskResult ();
				}
				return m_instance;
		}
		public override void Enter(NewUserTask entityType)
		{
				IsStepSucess = 0;
				_NewUserTask = entityType;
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
				//是否完成任务指引
				if (entityType._ZhengZhan_Xiao_Panel.transform.position.x >= -1000) {
						// Both gates compare world x positions of panels; while either fails, the
						// method goes straight to base.Execute.
						if (entityType._TaskRemind_Panel.transform.position.x >= 366) {
								int MainJobLineNum = GameDatas.tServerUserData.c_gr_l.normalMission.cbMainJobLine;
				
									// This return skips base.Execute too. For example, with
									// cbMainJobLine 2 the frame ends here.
									if (MainJobLineNum > 1 || (IsStepSucess == 21 && !TaskInfo.IsTaskSucess)) {
											return;
									} 
								TaskState _TaskState = (TaskState)GameDatas.tServerUserData.taskInfoStateCaches [0];
								if (TaskRemind.TaskFinish) {
										// The pointer is built only when missing. _transform and
										// _taskRemindButton are assigned only in this block, and
										// later frames reuse them.
										if (entityType._taskRemindObject == null) {
									      Debug.LogWarning("有创建了一个按钮。。。。。。。。。。。。。。。。。#######"); 
												entityType._taskRemindObject = entityType._cloneTaskRemind(new Vector3(0,0,-24),Quaternion.identity);
												_transform = entityType._taskRemindObject.transform;
												_taskRemindButton = entityType._taskRemindObject.GetComponentInChildren <UIButton> ();
										    Quaternion _Quaternion = Quaternion.AngleAxis (180, Vector3.up);
												_sprite = _transform.GetComponentInChildren <SimpleSprite> ();
												_sprite.transform.rotation = _Quaternion;
												_taskRemindButton.transform.position = new Vector3(_sprite.transform.position.x + 48, _sprite.transform.position.y, _sprite.transform.position.z + -24f);
												// Step 17 with speed 8; the text object below is
												// cloned but kept hidden until step 20.
												_taskRemindButton.Data = 17;
												_destPostion = new Vector3 (53.75954f, 49.25687f, -24f);	
												speed = 8;
												IsAnim = false;

												entityType._taskRemindTextObject = entityType._cloneTaskRemindText (new Vector3(0,0,-24),Quaternion.identity);
												_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0f,0f,-24f));
										}
										if ((int)_taskRemindButton.Data == 17 && _transform != null) {
												_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);
												if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
														// The handler is armed on arrival, not at creation,
														// so clicks during the move do nothing.
														_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
														taskAim _taskAim = _transform.GetComponent <taskAim>();
														_taskAim.StartAnim ();
														_taskRemindButton.Data = 18;
														IsAnim = true;
														entityType._leftText.Text = strHitBook;  
														entityType.leftMgr.BringIn ("_leftPanel");
												}
										}
										// Step 19 also waits until the task panel stops
										// transitioning, so the pointer only moves once the panel
										// is fully open.
										if ((int)_taskRemindButton.Data == 19 && !_NewUserTask._Task_Main_Panel.IsTransitioning) {
												_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);
												if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
														_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
														taskAim _taskAim = _transform.GetComponent <taskAim>();
														_taskAim.StartAnim ();
														_taskRemindButton.Data = 20;
														IsAnim = true;
														_NewUserTask.IsHideTaskRemindText (false,strHitResult,new Vector3(0f,0f,-24f));
												}
										}
								}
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
				// Step 18 opens the task panel and waits for Task_Main_Panel to set step 19. Until
				// then the handler is removed, so the pointer ignores clicks.
				if ((int)button.Data == 18) {
				    Debug.LogWarning("点击的了任务提示书"+_NewUserTask._taskRemindBtn);
						//通过tasklist列表里边的方法来实现面板的开合过程动画完成再进行移动
						taskAim _taskAim = _transform.GetComponent <taskAim>();
						_taskAim.StopAnim ();

						_NewUserTask._taskRemindBtn.SetToggleState("ShowPrimary");
						_NewUserTask._Task_Main_Panel.AddValueChangedDelegate(Task_Main_Panel);
						_destPostion = new Vector3 (99.98985f, -111.2982f, -24f);	
						_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
						IsAnim = false;
						_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0f,0f,-24f));
				     _NewUserTask.leftMgr.Dismiss();
				} else if ((int)button.Data == 20) {
						Debug.LogWarning ("领取任务按钮"); 
						// The state change comes first, so SendToServer.Enter sends the teach
						// state before this handler taps the reward button and destroys the
						// pointer.
						_NewUserTask.GetFSM().ChangeState(SendToServer.Instance());	
						_taskRemindButton.Data = 21;
						GameTools.AutoTap (_NewUserTask._Tak_Reaw_Btn);

			      _NewUserTask.GameDestroy(_NewUserTask._taskRemindObject.gameObject);
						_NewUserTask.GameDestroyText(_NewUserTask._taskRemindTextObject.gameObject);
						IsStepSucess = 21;
						_NewUserTask._taskRemindBtn.SetToggleState("HidePrimary");
						_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
				}
		}

		/// <summary>
		/// Fires once: it sets step 19 and removes itself, so later panel changes leave the step
		/// alone.
		/// </summary>
		public void Task_Main_Panel(IUIObject obj)
		{
				_taskRemindButton.Data = 19;
				_NewUserTask._Task_Main_Panel.RemoveValueChangedDelegate(Task_Main_Panel);
			}
}
