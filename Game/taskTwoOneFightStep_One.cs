/*
 * Runs the first-battle tutorial step: it reuses or spawns the reminder marker, points it at the
 * battle button, then points it at a stage button in the last FirstList item before switching to
 * zzXiaoFuBen. The reminder button's Data field is the step flag: 2 while heading to the battle
 * button, 4 while heading to the stage button, and 5 once that arrival has shown the right panel.
 * Moving on to step 4 needs FirstList to be non-empty, a 1000 telegram to have set daguankaCount,
 * and ZhengZhan_Da_Panel to have set daguankaIsMoveSucess. IsAnim keeps each arrival action to a
 * single run.
 */
using UnityEngine;

public class taskTwoOneFightStep_One :State<NewUserTask> {
	
		private static taskTwoOneFightStep_One m_instance = null;
		private NewUserTask _NewUserTask;
		private UIButton _taskRemindButton;
		public string strHitBattle="英雄此次出征,必将掀起一个崭新的时代!";
		public string strZZXiaoInfo="黄巾乃流氓之徒,此行务必万分护菊,小女子在后方为你加油噢!";
		private Transform _transform;
		private Vector3 _destPostion;
		private float speed;
		private bool IsAnim;
		private SimpleSprite _sprite;
		/// <summary>
		/// Set through OnMessage; zero means no telegram yet, which blocks the retarget in Execute.
		/// </summary>
		private int daguankaCount=0;
		private UIButton zzDaGuanKaBtn;
		/// <summary>
		/// Raised by ZhengZhan_Da_Panel and cleared in Execute once used, so each panel event
		/// retargets the marker at most once.
		/// </summary>
		private bool daguankaIsMoveSucess=false;
		public taskTwoOneFightStep_One()
		{
		}
		public static taskTwoOneFightStep_One Instance()
		{
				if( m_instance == null )
				{
            				m_instance = new taskTwoOneFightStep_One();
				}
        			return m_instance;
		}

		//------------------------- Enter -------------------------------
		//---------------------------------------------------------------
		public override void Enter(NewUserTask entityType)
		{
			daguankaIsMoveSucess=false;
			Debug.LogWarning ("第一次副本征战第一步点击征战按钮");
			this._NewUserTask=entityType;

			entityType._taskRemindTextObject=entityType._cloneTaskRemindText(new Vector3(0, 0, -24), Quaternion.identity);
			// A marker left alive by an earlier state is reused, and only its button is moved 48
			// units to the sprite's left; otherwise a fresh marker is cloned.
			if(entityType._taskRemindObject==null){
			entityType._taskRemindObject=entityType._cloneTaskRemind(new Vector3(0, 0, -24), Quaternion.identity);
			_transform=entityType._taskRemindObject.transform;
			_taskRemindButton=entityType._taskRemindObject.GetComponentInChildren<UIButton>();
			_taskRemindButton.Data=2;
			_sprite = _transform.GetComponentInChildren<SimpleSprite> ();
			_sprite.transform.rotation=Quaternion.identity;
			}else{
				_transform=entityType._taskRemindObject.transform;
				_taskRemindButton=entityType._taskRemindObject.GetComponentInChildren<UIButton>();
				_taskRemindButton.Data=2;
				_sprite = entityType._taskRemindObject.GetComponentInChildren<SimpleSprite> ();
				_sprite.transform.rotation=Quaternion.identity;
				_taskRemindButton.transform.position=new Vector3(_sprite.transform.position.x-48, _sprite.transform.position.y, _sprite.transform.position.z + -24);
			}
			_sprite.transform.localPosition +=new Vector3(-10,0,0);
			_destPostion=new Vector3(0, -204.7145f, -24);
			// Speed 2 closes about 3% of the gap per frame at 60 fps, a slower approach than in
			// the earlier step.
			speed=2;
			IsAnim=false;

			entityType.IsHideTaskRemindText(true,string.Empty,new Vector3(0, 0, -24));
			
			entityType._leftButton.Hide(true);
			entityType._leftButtonSprite.Hide(true);
			entityType._leftText.Text=string.Empty;
			entityType._rightButton.Hide(true);
			entityType._rightButtonSprite.Hide(true);
			entityType._rightText.Text=string.Empty;

			base.Enter (entityType);

		}

		//------------------------ Execute ------------------------------
		//---------------------------------------------------------------
		public override void Execute(NewUserTask entityType)
		{
			// Picks one of the item's three buttons by (daguankaCount-1)%3: a count of 1 gives
			// button 0, 3 gives 2 and 4 gives 0 again; the count check keeps the index from going
			// to -1.
			if(_NewUserTask.FirstList.Count>0&&daguankaIsMoveSucess&&daguankaCount>0)
			{
				this._taskRemindButton.Data=4;
				UIListItemContainer lastItem=(UIListItemContainer)_NewUserTask.FirstList.GetItem(_NewUserTask.FirstList.Count-1);
				GuanKaItem gkiScript=lastItem.GetComponent<GuanKaItem>();
				zzDaGuanKaBtn=gkiScript.itemButtons[((daguankaCount-1)%3)];
				_destPostion=new Vector3(zzDaGuanKaBtn.transform.position.x, zzDaGuanKaBtn.transform.position.y, -24);
				IsAnim=false;
				// Speed 14 closes about 23% of the gap per frame at 60 fps.
				speed=14;
				daguankaIsMoveSucess=false;
			}
			if ((int)_taskRemindButton.Data == 2) {
				_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);
				if (Vector3.Distance (_transform.position, _destPostion) < 1f && !IsAnim) {
					entityType.IsHideTaskRemindText(false,strHitBattle,new Vector3(180.1504f, -122.4613f, -24));
					_taskRemindButton.SetValueChangedDelegate (taskRemindButtonDelegate);	
					taskAim taskAimScript = _transform.GetComponent<taskAim> ();
					taskAimScript.StartAnim ();
					IsAnim = true;
				}
			} else if ((int)_taskRemindButton.Data == 4) {
				_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);
				// Arrival in step 4 moves to step 5, which neither branch handles, so the marker
				// stays put while the right panel shows strZZXiaoInfo.
				if (Vector3.Distance (_transform.position, _destPostion) < 1f && !IsAnim) {
					taskAim taskAimScript = _transform.GetComponent<taskAim> ();
					taskAimScript.StartAnim ();
					IsAnim = true;
					// Stops later panel events from raising the flag and retargeting again.
					_NewUserTask._ZhengZhan_Da_Panel.RemoveValueChangedDelegate(ZhengZhan_Da_Panel);
					this._taskRemindButton.Data = 5;
					entityType._rightText.Text = strZZXiaoInfo;
					entityType.rightMgr.BringIn ("_rightPanel");
				}
			}
				
				base.Execute (entityType);
		}

		//---------------------------- Exit -----------------------------
		//---------------------------------------------------------------
		public override void Exit(NewUserTask entityType)
		{
			entityType._ZhengZhan_Xiao_Panel.RemoveValueChangedDelegate(ZhengZhan_Da_Panel);
			_taskRemindButton.RemoveValueChangedDelegate(taskRemindButtonDelegate);
			base.Exit(entityType);
		}

		//------------------------ OnMessage ----------------------------
		//---------------------------------------------------------------
		public override bool OnMessage(NewUserTask entityType, Telegram telegram)
		{
			// Message 1000 carries the count as a boxed int in _BehaObj; any other message goes to
			// the base class.
			if(telegram.Msg == 1000){
				this.daguankaCount=(int)telegram._BehaObj;
				Debug.LogWarning("大关卡征战数据流完成"+this.daguankaCount);

				return true;

			}
			// 处理数据流若处理成功返回 true 否则返回 false
			return base.OnMessage(entityType,telegram);
		}
		
		public void taskRemindButtonDelegate(IUIObject obj)
		{
			// A step-2 tap simulates a tap on the battle button, hides the text and listens for
			// the big-panel change that moves the flow on.
			if((int)this._taskRemindButton.Data==2)
			{
				UIButton btn=(UIButton)obj;
				GameTools.AutoTap((IUIObject)_NewUserTask._Battle_btn);
				_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0, 0, -24));
				//point this "征战"
				_NewUserTask._ZhengZhan_Da_Panel.AddValueChangedDelegate(ZhengZhan_Da_Panel);

			}
			else if((int)this._taskRemindButton.Data == 5)
			{
				// A step-5 tap sends two simulated taps to the chosen stage button, then changes
				// state and dismisses the right panel.
				GameTools.AutoTap((IUIObject)zzDaGuanKaBtn);
				GameTools.AutoTap((IUIObject)zzDaGuanKaBtn);
				this._NewUserTask.GetFSM()
					.ChangeState(zzXiaoFuBen.Instance());
				this._NewUserTask.rightMgr.Dismiss();
			}
		}
		/// <summary>
		/// Only raises the flag; the retarget itself happens in a later Execute once the other
		/// conditions hold.
		/// </summary>
		public void ZhengZhan_Da_Panel(IUIObject obj)
		{
			daguankaIsMoveSucess=true;
		}
	
	
}
