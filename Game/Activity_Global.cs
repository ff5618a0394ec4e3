/*
 * Global handler for the Activity state machine that reacts to server telegrams and does no
 * per-tick work of its own. A notify message moves the machine to Activity_Open. ACTIVITY_DATA
 * unpacks the mission save into the shared GameDatas user data and refreshes the view.
 * ACTIVE_POINTS applies a claimed reward, raising the stored token count and updating the user's
 * resources. ACTIVE_ERROT reports a failed claim. Handled messages return true; anything else
 * falls back to base.OnMessage.
 */
using UnityEngine;
using System.Timers;
public class Activity_Global : State<Activity>
{
	private static Activity_Global m_instance;
	public Activity_Global ()
	{

	}
	/// <summary>
	/// Lazily creates the one shared instance on first call; the class has no instance fields, so a
	/// single instance can serve every entity.
	/// </summary>
	public static Activity_Global Instance()
	{
		if(m_instance==null)
		 {
			   m_instance=new Activity_Global();
		 }
		 return m_instance;
	}

	public override void Enter(Activity entityType)
	{
		base.Enter(entityType);
	}
			public override void Execute (Activity entityType)
			{

				base.Execute (entityType);
			}
			public override void Exit (Activity entityType)
			{

				base.Exit (entityType);
			}
	public override bool OnMessage(Activity entityType, Telegram telegram)
	{
		
		// Msg holds a plain int, so each enum member is cast before comparing.
		if (telegram.Msg == (int)Msg.UCM_CTSNOTIFY.Notify)
		{
			
			entityType .GetFSM().ChangeState(Activity_Open.Instance());
			return true;
		}else if(telegram.Msg == (int)Msg.UCM_CTSNOTIFY.GetResult){
			
			// GetResult is consumed with no action, so base.OnMessage never receives it.
			return true;
		}else if (telegram.Msg == (int)Msg.GR_CGUSERR.ACTIVITY_DATA) {

			// _BehaObj must be a SystemPackage, or this cast throws.
			SystemPackage structSpace = (SystemPackage)telegram._BehaObj;
			tagActivityMissionSave UserDataSpace = (tagActivityMissionSave)GameTools.BytesToStruct (structSpace.dataObj, typeof(tagActivityMissionSave));
		
			// Replaces the stored mission save; the ACTIVE_POINTS branch later increments
			// cbTokenCnt on this stored value.
			GameDatas.tServerUserData.c_gr_l.activityMission = UserDataSpace;
			//得到活跃信息
			Debug.Log ("————————————————————————————————————————————");
				for (int i=0; i<UserDataSpace.activityMissions.Length; i++) {
				Debug.Log ("活跃任务编号 ID    " + GameDatas.tServerUserData.c_gr_l.activityMission.activityMissions [i].cbMissionId);
				Debug.Log ("完成次数     Count " + GameDatas.tServerUserData.c_gr_l.activityMission.activityMissions [i].cbCount);
			}
			Debug.LogWarning("entityType.IsNavigation "+entityType.IsNavigation);
			// With navigation open, the item view is refreshed, the show and hide callbacks are
			// registered, and the screen lock is released; otherwise only the item view is
			// refreshed.
			if(entityType.IsNavigation){
				
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.UPDATAITEM,new int[]{47});
				entityType.ViewNavigation(NAVIGATION_MESSAGE.SHOW,entityType._DissMiss);// 等push完成时候 调用
				entityType.ViewNavigation(NAVIGATION_MESSAGE.HIDDEN,entityType._BringIn);// 等push完成时候 调用
				entityType.closeScreenLock();
			}else{
				Debug.Log("啊啊啊啊啊啊啊啊啊啊啊啊啊啊啊啊啊");
				//没有打开
				entityType.UpdataViewItem(NAVIGATION_MESSAGE.UPDATAITEM,new int[]{47});
			}
			return true;
		} else if (telegram.Msg == (int)Msg.GR_CGUSERR.ACTIVE_POINTS) {
			//领取成功
			SystemPackage structSpace = (SystemPackage)telegram._BehaObj;
			DB_GR_ActivitySuccess UserDataSpace = (DB_GR_ActivitySuccess)GameTools.BytesToStruct (structSpace.dataObj, typeof(DB_GR_ActivitySuccess));

			Debug.Log ("活跃 资源类型" + UserDataSpace.wResType);
			Debug.Log ("活跃 奖励资源数量" + UserDataSpace.wResCnt);
			//装备 活跃次数
			GameDatas.tServerUserData.c_gr_l.activityMission.cbTokenCnt ++;
			int numberAdd=(int)UserDataSpace.wResCnt;
			// Types 0 to 7 each show a dialogue and pass UpdataViewUser an array of three ints: a
			// per-type first value, a zero, and the amount. For example, type 0 with wResCnt 50
			// gives {5,0,50}. Types 8, 9 and any other value skip this but still reach the refresh
			// below.
			switch(UserDataSpace.wResType){
			case 0:
				//银币
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"银币");
				entityType.UpdataViewUser (new int[]{5,0,numberAdd});
				break;
			case 1:
				//粮草
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"粮草");
				entityType.UpdataViewUser (new int[]{1,0,numberAdd});
				break;
			case 2:
				//魔法值
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"魔法");
				entityType.UpdataViewUser (new int[]{4,0,numberAdd});
				break;
			case 3:
				//能量
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"能量");
				entityType.UpdataViewUser (new int[]{0,0,numberAdd});
				break;
			case 4:
				//体力
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"精力");
				entityType.UpdataViewUser (new int[]{6,0,numberAdd});
				break;
			case 5:
				//军功
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"荣誉");
				entityType.UpdataViewUser (new int[]{3,0,numberAdd});
				break;
			case 6:
				//经验
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"经验");
				entityType.UpdataViewUser (new int[]{8,0,numberAdd});
				break;
			case 7:
				//金币
				entityType.dialogue (100, "领取成功,获得"+numberAdd+"金币");
				entityType.UpdataViewUser (new int[]{2,0,numberAdd});
				break;
			case 8:
				//经验药水
				break;
			case 9:
				//精力药水
				break;
			}
	
			// Runs for every reward type, so the item view is refreshed and the lock is released
			// even when no resource was updated.
			entityType.UpdataViewItem(NAVIGATION_MESSAGE.UPDATAITEM,new int[]{47});
			entityType.closeScreenLock();
			return true;

		}else if(telegram.Msg==(int)Msg.GR_CGUSERR.ACTIVE_ERROT){
			SystemPackage structSpace = (SystemPackage)telegram._BehaObj;
			CMD_GR_ActivityError ErrorDataSpace = (CMD_GR_ActivityError)GameTools.BytesToStruct (structSpace.dataObj, typeof(CMD_GR_ActivityError));
			// Codes 1, 2, 3 and 9 each release the screen lock and return true; only codes 2 and 3
			// show a dialogue.
			if (ErrorDataSpace.cbErrorCode == 1) {
				Debug.Log ("当前活跃点数 AE_OUT_CNT" + ErrorDataSpace.cbActivityPoints);
				Debug.Log ("角色当前活跃进度" + ErrorDataSpace.activitySave[0]);
				Debug.Log ("已领取次数" + ErrorDataSpace.cbTokenCnt);
				entityType.closeScreenLock();
				return true;
			} else if (ErrorDataSpace.cbErrorCode == 2) {
				entityType.dialogue (100, "领取失败,您未达到足够的活跃点数!");
				Debug.Log ("当前活跃点数 AE_OUT_POINTS" + ErrorDataSpace.cbActivityPoints);
				Debug.Log ("角色当前活跃进度" + ErrorDataSpace.activitySave[0]);
				Debug.Log ("已领取次数" + ErrorDataSpace.cbTokenCnt);
				entityType.closeScreenLock();
				return true;
			}else if(ErrorDataSpace.cbErrorCode == 3){
				entityType.dialogue (100, "领取失败,DTABASE ERROR");
				Debug.Log ("数据库没有数据");
				entityType.closeScreenLock();
				return true;
			} else if (ErrorDataSpace.cbErrorCode == 9) {
				Debug.Log ("其它错误");
				entityType.closeScreenLock();
				return true;
			}
		}
		// Reached for unlisted message ids and for ACTIVE_ERROT codes other than 1, 2, 3 and 9;
		// those error codes do not call closeScreenLock here.
		return base.OnMessage(entityType, telegram);
	}
}
