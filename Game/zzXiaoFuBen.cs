/*
 * Points the player at the next small stage in the campaign list. Enter creates the pointer and
 * text if missing, sets step 6 and listens to the small-campaign panel. A 1001 telegram gives
 * fuBenCount. Once the panel has fired and the list has items, Execute picks a button in the last
 * list item and moves the pointer there. On arrival it shows a hint chosen by fuBenCount and arms
 * the click as step 8. The click taps the stage button and hands over to the team-stage or
 * ordinary-stage guide.
 */
using UnityEngine;

//18小副本右侧任务提示
public class zzXiaoFuBen : State<NewUserTask>
{
		private static zzXiaoFuBen m_instance;
		private NewUserTask _NewUserTask;
		
		private UIButton _taskRemindButton;
		private Transform _transform;
		private Vector3 _destPostion;
		private Vector3 _textDestPosition;
		private float speed;
		private bool IsAnim;
		private SimpleSprite _sprite;
		/// <summary>
		/// Comes only from a 1001 telegram. Enter resets it to 0, which keeps Execute from choosing
		/// a target until a telegram arrives.
		/// </summary>
		public int fuBenCount;
		private UIButton zzXiaoGuankaBtn;
		private bool xiaoguankaIsMoveSucess;
		public string strZZXiaoInfo = "每次战斗需要消耗1点精力!";
		
		public static zzXiaoFuBen Instance()
		{
				if (m_instance == null) {
						m_instance = new zzXiaoFuBen ();
				}
				return m_instance;
		}

		public override void Enter(NewUserTask entityType)
		{
				xiaoguankaIsMoveSucess = false;
				fuBenCount = 0;
				_NewUserTask = entityType;
				
				if (entityType._taskRemindObject == null) {
						entityType._taskRemindObject = entityType._cloneTaskRemind(new Vector3(0,0,-24),Quaternion.identity);
				}
				if (entityType._taskRemindTextObject == null) {
						entityType._taskRemindTextObject = entityType._cloneTaskRemindText (new Vector3(0,0,-24),Quaternion.identity);
				}
			
				_transform = entityType._taskRemindObject.transform;
				_taskRemindButton = entityType._taskRemindObject.GetComponentInChildren <UIButton> ();
				_taskRemindButton.Data = 6;
				_NewUserTask._ZhengZhan_Xiao_Panel.SetValueChangedDelegate(ZhengZhan_Xiao_Panel);
				_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0f,0f,-24f));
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
				//finger链接点
				if (_NewUserTask.SecondList.Count > 0 && xiaoguankaIsMoveSucess && fuBenCount > 0) {
						_taskRemindButton.Data = 7;
						UIListItemContainer list = (UIListItemContainer)_NewUserTask.SecondList.GetItem (_NewUserTask.SecondList.Count - 1);
						GuanKaItem _GuanKaItem = list.GetComponent<GuanKaItem> ();

						Debug.LogWarning("(fuBenCount%3)-1 "+ (fuBenCount-1) % 3);

						// Three buttons per list item. fuBenCount 5 gives (5-1)%3 = 1, so
						// itemButtons[1]; fuBenCount 3 gives index 2. Because fuBenCount > 0 here,
						// the index is always 0 to 2.
						zzXiaoGuankaBtn = _GuanKaItem.itemButtons[(fuBenCount-1)%3];
						switch((fuBenCount-1)%3)
						{
						case 0:
								_textDestPosition = new Vector3(zzXiaoGuankaBtn.transform.position.x + 200, zzXiaoGuankaBtn.transform.position.y,-24f); break;
						case 1:
								_textDestPosition = new Vector3(zzXiaoGuankaBtn.transform.position.x + 200, zzXiaoGuankaBtn.transform.position.y,-24f); break;
						case 2:
								_textDestPosition = new Vector3(zzXiaoGuankaBtn.transform.position.x + 180, zzXiaoGuankaBtn.transform.position.y + 96,-24f); break;
						default:
								break;
						}		
						// The pointer aims at the chosen button's x and y, at z -24 like the other
						// pointer positions.
						_destPostion = new Vector3 (zzXiaoGuankaBtn.transform.position.x, zzXiaoGuankaBtn.transform.position.y, -24f);	
						IsAnim = false;
						speed = 8;
						xiaoguankaIsMoveSucess = false;
				}
				//移动方法
				if ((int)_taskRemindButton.Data == 7) {
						//目标坐标移动
						_transform.position = Vector3.Lerp (_transform.position, _destPostion, Time.deltaTime * speed);	
						if (Vector3.Distance (_transform.position, _destPostion) < 1.0f && !IsAnim) {
								taskAim _taskAim = _transform.GetComponent <taskAim>();
								_taskAim.StartAnim ();
								IsAnim = true;
								_taskRemindButton.SetValueChangedDelegate(taskRemindButtonDelegate);
								_taskRemindButton.Data = 8;
								// Counts above 10 match no case, so the hint keeps the text this
								// singleton field last held.
								switch (fuBenCount) {
										case 0:
											strZZXiaoInfo = "面对程远志之前,需要清理些小喽啰!每次战斗需要消耗1点精力!";
											break;
										case 1:
											strZZXiaoInfo = "关卡胜利,越接近无损战斗,星级评价越高! ";
											break;
										case 2:
											strZZXiaoInfo = "英雄您受累了,在战斗中点击<快速结束>可加快通关速度. ";
											break;
										case 3:
											strZZXiaoInfo = "成功通关后获得的能量,是英雄的宝贵资源! ";
											break;
										case 4:
											strZZXiaoInfo = "总算逮到程远志了,不过…貌似人比较多!英雄还是组队护菊吧! ";
											break;
										case 5:
											strZZXiaoInfo = "就算把整个巢穴翻个底朝天也要找到程远志! ";
											break;
										case 6:
											strZZXiaoInfo = "敌人的技能千变万化,作战时请务必小心! ";
											break;
										case 7:
											strZZXiaoInfo = "胜利在望,加油! ";
											break;
										case 8:
											strZZXiaoInfo = "总算逮到程远志了,不过…貌似人比较多!英雄还是组队护菊吧!";
											break;
										case 9:
											strZZXiaoInfo = "黄金巢穴 ";
											break;
										case 10:
											strZZXiaoInfo = "黄金巢穴 ";
											break;
								}
								entityType._rightText.Text = strZZXiaoInfo;  
								entityType.rightMgr.BringIn ("_rightPanel");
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
				// Message 1001 carries the count as a boxed int in _BehaObj. Returning true marks
				// it handled; other messages go to the base state.
				if (telegram.Msg == 1001) {


						fuBenCount = (int)telegram._BehaObj;

						Debug.LogWarning ("小关卡征战数据流完成"+fuBenCount);                

						return true;
				}

				return base.OnMessage (entityType, telegram);
		}
	
		public void taskRemindButtonDelegate(IUIObject obj)
		{
				// Acts only at step 8, so clicks during the move are ignored.
				if ((int)_taskRemindButton.Data == 8) {
						GameTools.AutoTap(zzXiaoGuankaBtn);
						int	temprData = (int)zzXiaoGuankaBtn.Data;
						Debug.LogWarning("temprData  " + temprData);
						// A Data of 4 on the tapped stage button selects the team-stage guide; any
						// other value selects the ordinary-stage guide.
						if (temprData == 4) {
								Debug.LogWarning("点击小关卡按钮--程远志任务");
								_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0f,0f,-24f));
								_NewUserTask.GetFSM().ChangeState(ChengYuanZhiFuBen.Instance());
								_NewUserTask.rightMgr.Dismiss ();
						} else {
							Debug.LogWarning("点击小关卡按钮--普通副本任务");
							_NewUserTask.IsHideTaskRemindText(true,string.Empty,new Vector3(0f,0f,-24f));
							_NewUserTask.GetFSM().ChangeState(NormalFuBen.Instance());
							_NewUserTask.rightMgr.Dismiss ();
						}
				}
		}

		/// <summary>
		/// Only raises the flag; Execute does the work on a later frame once SecondList has items
		/// and fuBenCount is set.
		/// </summary>
		public void ZhengZhan_Xiao_Panel(IUIObject obj)
		{
				xiaoguankaIsMoveSucess = true;
		}
}
