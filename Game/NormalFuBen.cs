/*
 * Guides a single click on an ordinary stage. The attack panel callback sets the destination and
 * arms the click. Execute moves the pointer there at speed 8 and shows the attack hint. The click
 * taps the attack button and switches to idle. Exit destroys the pointer and its text, so leaving
 * this state removes them.
 */
using UnityEngine;

//19普通副本
public class NormalFuBen : State<NewUserTask>
{
		private static NormalFuBen m_instance;
		private NewUserTask _NewUserTask;
		
		private UIButton _taskRemindButton;
		private Transform _transform;
		private Vector3 _destPostion;
		private float speed;
		private bool IsAnim;
		private SimpleSprite _sprite;
		public string strHitJinGong = "请点击进攻!";

		public static NormalFuBen Instance()
		{
				if (m_instance == null) {
						m_instance = new NormalFuBen ();
				}
				return m_instance;
		}

		public override void Enter(NewUserTask entityType)
		{
        _NewUserTask = entityType;
				
        // If no pointer exists the state switches away and returns before reading the
        // pointer object.
        if (entityType._taskRemindObject == null) {
            entityType.GetFSM().ChangeState(taskTwoOneFightStep_One.Instance());//切换回 
            return;
        }

				_transform = entityType._taskRemindObject.transform;
				_taskRemindButton = entityType._taskRemindObject.GetComponentInChildren <UIButton> ();
				// Step 9. The pointer stays in place until JinGong_GongLue_Panel supplies a
				// destination and speed; the speed is 0 until it has run once.
				_taskRemindButton.Data = 9;

				_sprite = entityType._taskRemindObject.GetComponentInChildren <SimpleSprite> ();
				_sprite.transform.localPosition = Vector3.zero;
				_sprite.transform.localPosition += new Vector3 (60, 6, -15.90104f);
	     
        // Removed on arrival in Execute, so the panel can move the pointer only until it reaches
        // the target.
        _NewUserTask._JinGong_GongLue_Panel.AddValueChangedDelegate(JinGong_GongLue_Panel);
				base.Enter(entityType);
		}

		public override void Execute(NewUserTask entityType)
		{
				//移动方法
				if ((int)_taskRemindButton.Data == 9) {
						//目标坐标移动
						_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);	
						if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
								taskAim _taskAim = _transform.GetComponent <taskAim>();
								_taskAim.StartAnim ();
								IsAnim = true;
                _NewUserTask._JinGong_GongLue_Panel.RemoveValueChangedDelegate(JinGong_GongLue_Panel);
								_taskRemindButton.Data = 10;
								_NewUserTask.IsHideTaskRemindText (false,strHitJinGong,new Vector3(120.4256f,49.54199f,-24f));
						}
				}
				base.Execute(entityType);
		}

		public override void Exit(NewUserTask entityType)
		{
		    entityType.GameDestroy(entityType._taskRemindObject);
		    entityType.GameDestroyText(entityType._taskRemindTextObject);
				base.Exit(entityType);
		}

		public override bool OnMessage (NewUserTask entityType, Telegram telegram)
		{
				return base.OnMessage (entityType, telegram);
		}

		public void taskRemindButton(IUIObject obj)
		{
				UIButton button = (UIButton)obj;
				// Only step 10 reacts. Switching to NewUserTaskIdle runs Exit here, which destroys
				// the pointer.
				if ((int)button.Data == 10) {
						_taskRemindButton.RemoveValueChangedDelegate(taskRemindButton);
						Debug.LogWarning ("点击进攻按钮");
						GameTools.AutoTap (_NewUserTask._jingongBtn);
						_NewUserTask.GetFSM().ChangeState(NewUserTaskIdle.Instance());
				}
		}
	     
		/// <summary>
		/// Arms the click handler, resets IsAnim so the arrival block can fire again, and sets the
		/// destination and a speed twice that of the team-stage guide.
		/// </summary>
		public void JinGong_GongLue_Panel(IUIObject obj)
		{ 
				Debug.LogWarning("#######################################");
				_taskRemindButton.SetValueChangedDelegate(taskRemindButton);
				_taskRemindButton.Data = 9;
				
				taskAim _taskAim = _transform.GetComponent <taskAim>();
				_taskAim.StopAnim ();

				_destPostion = new Vector3 (-62.42794f, -24.98053f, -24f);	
				IsAnim = false;
				speed = 8;
		}
}
