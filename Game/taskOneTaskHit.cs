/*
 * Runs one new-user tutorial step: it spawns a task-reminder marker, glides it to a fixed screen
 * point and waits for the player to react. The reminder button's Data field is the step flag
 * shared by Enter, Execute and both callbacks: 0 while the marker first moves in, 1 after the
 * panel callback moves it, and 2 after the marker is tapped. Execute runs each frame and, once the
 * marker is within 1 unit of _destPostion, does that step's action a single time, guarded by
 * IsAnim. Enter must run before Execute because it sets _transform, _sprite and the button, and
 * Exit removes the panel handler that Enter adds.
 */
using UnityEngine;

public class taskOneTaskHit :State<NewUserTask> {
	
		/// <summary>
		/// Single shared instance returned by Instance(), so its fields carry over between uses of
		/// the state; Enter resets speed, IsAnim and Data for that reason.
		/// </summary>
		private static taskOneTaskHit m_instance = null;
		private NewUserTask _NewUserTask;
		private UIButton _taskRemindButton;
		public string strHitBook="哟!小伙伴,请看这里!";
		public string strMoveInfo="完成主线任务的好处可是大大的呢!";
		public UIButton _TaskRemindText;
		private Transform _transform;
		private Vector3 _destPostion;
		private float speed;
		private bool IsAnim;
		private SimpleSprite _sprite;
		public taskOneTaskHit()
		{
		}
		public static taskOneTaskHit Instance()
		{
				if( m_instance == null )
				{
            				m_instance = new taskOneTaskHit();
				}
        			return m_instance;
		}

		//------------------------- Enter -------------------------------
		//---------------------------------------------------------------
		public override void Enter(NewUserTask entityType)
		{
			this._NewUserTask=entityType;
			// Both clones are stored on the entity so Execute and later states can reach them; the
			// text clone is destroyed in step 1.
			entityType._taskRemindObject=entityType._cloneTaskRemind(new Vector3(0, 0, -24), Quaternion.identity);
			entityType._taskRemindTextObject=entityType._cloneTaskRemindText(new Vector3(0, 0, -24), Quaternion.identity);
			
			_transform=entityType._taskRemindObject.transform;
			_taskRemindButton=entityType._taskRemindObject.GetComponentInChildren<UIButton>();
			// A 180 degree turn about the vertical axis mirrors the sprite, and the button is then
			// placed 48 units to the sprite's right and 24 further along z.
			Quaternion rot = Quaternion.AngleAxis(180,Vector3.up);
			_sprite = _transform.GetComponentInChildren<SimpleSprite> ();
			_sprite.transform.rotation=rot;
			_sprite.transform.localPosition +=new Vector3(-20,-5,0);
			_taskRemindButton.transform.position=new Vector3(_sprite.transform.position.x +48, _sprite.transform.position.y, _sprite.transform.position.z + -24);
			// Step 0 means Execute moves the marker toward _destPostion until it arrives.
			_taskRemindButton.Data=0;
			
			_destPostion=new Vector3(300.5566f, 61.77036f, -24);
			speed=5;
			IsAnim=false;
			entityType._TaskRemind_Panel.AddValueChangedDelegate(TaskRemind_Panel);
			entityType.IsHideTaskRemindText(true,string.Empty,new Vector3(0, 0, -24));

			entityType._leftButton.Hide(true);
			entityType._leftButtonSprite.Hide(true);
			entityType._leftText.Text = strHitBook;
			entityType._rightButton.Hide(true);
			entityType._rightButtonSprite.Hide(true);
			entityType._rightText.Text=string.Empty;
			base.Enter (entityType);
		}

		//------------------------ Execute ------------------------------
		//---------------------------------------------------------------
		public override void Execute(NewUserTask entityType)
		{
			if ((int)_taskRemindButton.Data == 0) {
				// Lerp with fraction deltaTime*speed covers a share of the remaining gap each
				// frame, about 8% at 60 fps and speed 5, so the marker slows as it nears and the
				// 1-unit check below stands in for arrival.
				_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);
				// IsAnim makes this block fire once; without it the delegate would be set and the
				// animation restarted on every frame.
				if (Vector3.Distance (_transform.position, _destPostion) < 1f && !IsAnim) {
					_taskRemindButton.SetValueChangedDelegate(taskRemindButtonDelegate);
					taskAim taskAimScript = _transform.GetComponent<taskAim> ();
					taskAimScript.StartAnim ();
					IsAnim = true;
					this._NewUserTask.leftMgr.BringIn ("_LeftPanel");
				}		
			} else if ((int)_taskRemindButton.Data == 1) {
				// Step 1 does no lerping here, because the tween started in TaskRemind_Panel moves
				// the marker; on arrival the text is destroyed, Isfinish is set to 1 and
				// cmdtoServer is called, once.
				if (Vector3.Distance (_transform.position, _destPostion) < 1f && !IsAnim) {
					entityType.GameDestroy (entityType._taskRemindTextObject);
					entityType._CMD_GR_TeachState.Isfinish = 1;
					this._NewUserTask.cmdtoServer ();
					IsAnim = true;
				}
			}
			base.Execute (entityType);
		}

		//---------------------------- Exit -----------------------------
		//---------------------------------------------------------------
		public override void Exit(NewUserTask entityType)
		{
			// Unregisters the handler added in Enter so the panel stops calling into this shared
			// instance after the state is left.
			entityType._TaskRemind_Panel.RemoveValueChangedDelegate(TaskRemind_Panel);
			base.Exit(entityType);
		}

		//------------------------ OnMessage ----------------------------
		//---------------------------------------------------------------
		public override bool OnMessage(NewUserTask entityType, Telegram telegram)
		{
			// 处理数据流若处理成功返回 true 否则返回 false
			return base.OnMessage(entityType,telegram);
		}
		private void taskRemindButtonDelegate(IUIObject obj)
		{
			
			UIButton btn = (UIButton)obj;
			// Acts only in step 0; setting Data to 2 matches neither Execute branch, so the marker
			// stops moving, and removing the delegate ignores later taps.
			if ((int)btn.Data == 0) {
				this._taskRemindButton.Data=2;
				taskAim taskAimScript=_transform.GetComponent<taskAim>();
				taskAimScript.StopAnim();
				this._NewUserTask._taskRemindBtn.SetToggleState("HidePrimary");
				this._taskRemindButton.RemoveValueChangedDelegate(taskRemindButtonDelegate);
				Debug.LogWarning("点击任务提醒书");
				this._NewUserTask.leftMgr.Dismiss();
			}
		}
		
		/// <summary>
		/// Panel handler: shows strMoveInfo, resets then flips the sprite about the horizontal
		/// axis, moves the marker to a fixed start and tweens it to a new destination, with 2 and
		/// 0.5f passed as the tween's timing arguments.
		/// </summary>
		public void TaskRemind_Panel(IUIObject obj){
			//文本需要生成晃动那个动画..
			_NewUserTask.IsHideTaskRemindText(false,strMoveInfo,new Vector3(265.1667f,-49.59581f,-24));
			speed=6;
			
			_sprite.transform.rotation=Quaternion.identity;
			Quaternion rot = Quaternion.AngleAxis(180,Vector3.right);
			_sprite = _transform.GetComponentInChildren<SimpleSprite> ();
			_sprite.transform.rotation=rot;
			_transform.position=new Vector3(169.9655f, 36.44595f, -24f);
			_destPostion=new Vector3(346.5935f, 36.44595f, -24f);
			AnimatePosition.Do(_transform.gameObject,EZAnimation.ANIM_MODE.FromTo,_transform.position,_destPostion,EZAnimation.linear,2,0.5f,null,null);//设置控件坐标
			IsAnim=false;
			// Data 1 with IsAnim false arms the step-1 arrival branch in Execute.
			_taskRemindButton.Data=1;
		}
}
