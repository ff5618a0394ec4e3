/*
 * Singleton states move an AppendBuildSock entity through buying one more build queue slot. Send
 * waits for the gaming session state, sends command 1 once and moves to Idle, and Global handles
 * the reply telegrams. On message 100 the client raises its own queue count, reads that slot's
 * gold price from SQLite and refreshes the dialogue and views; on 101 it decodes an error struct.
 * Each state instance is shared by every entity, so none keeps per-entity data.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class AppendBuildSock_Global : State<AppendBuildSock>
{
	private static AppendBuildSock_Global m_instance;
	
	public AppendBuildSock_Global() {
		
	}
	/// <summary>
	/// Creates the one shared instance on the first call; every later call returns that same
	/// object.
	/// </summary>
	public static AppendBuildSock_Global Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new AppendBuildSock_Global();
		}
		return m_instance;
	}
	
	public  override void Enter (AppendBuildSock entityType)
	{
		base.Enter (entityType);
	}
	
	public override  void Execute (AppendBuildSock entityType)
	{
		base.Execute (entityType);
	}
	
	public override  void Exit (AppendBuildSock entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(AppendBuildSock entityType, Telegram telegram)
	{
		if(telegram.Msg==100){
			// The count is raised before the query, so the price read is the one for the new slot:
			// a queue of 2 becomes 3 and the row with Num = 3 is read.
			entityType._buildcd._cmd_gr_info.cbBuildQueue++;
			int gold = 0;
			int num = entityType._buildcd._cmd_gr_info.cbBuildQueue;
			string sqlstr = "SELECT Golds FROM DT_BldInf WHERE Num = "+num+"";
			SqliteDataReader theDate = ClientSqllite.db.ExecuteQuery(sqlstr);
			// If no row matches, gold stays 0 and both the message and the deduction show 0; if
			// several rows match, the last one read wins.
			while(theDate.Read()) {
				gold = theDate.GetInt32(theDate.GetOrdinal ("Golds"));
			}
			entityType.dialogue(100,"增加建筑队列成功,消耗"+gold+"金币!");
			entityType.UpdataViewItem(NAVIGATION_MESSAGE.NOTIFY_RESUME,new int[]{42});
			entityType.UpdataViewUser(new int[]{(int)GOLD_FLAG.GOLD_MORE_MINUS,(int)GOLD_OPERATE.MINUS,gold});
			//自动返回操作界面
			entityType.initBackNaviGationArray();
			Debug.Log("增加成功");
			entityType.closeScreenLock();
			return true;
		}else if(telegram.Msg==101)
		{
			SystemPackage package = (SystemPackage)telegram._BehaObj;
			CMD_GR_AppendBuildsockError Info = (CMD_GR_AppendBuildsockError)GameTools.BytesToStruct(package.dataObj,typeof(CMD_GR_AppendBuildsockError));
			int err = (int)Info.dwErrorCode;
			// Only codes 1, 9 and 2 are handled here; any other code falls through to the base
			// handler, and the screen lock is not closed on that path.
			if(err==1)
			{
				entityType.dialogue(100,"增加建筑队列失败,金币不足!");
				entityType.initBackNaviGationArray();
				entityType.closeScreenLock();
				Debug.Log("金币不足");
				return true;
			}
			if(err==9){
				entityType.dialogue(100,"增加建筑队列失败,请重试!");
				entityType.initBackNaviGationArray();
				entityType.closeScreenLock();
				Debug.Log("其它错误");
				return true;
			}
			if(err==2){
				entityType.dialogue(100,"无法添加更多的建筑列队!");
				entityType.initBackNaviGationArray();
				entityType.closeScreenLock();
				Debug.Log("队列已满");
				return true;
			}
		}
		return base.OnMessage (entityType, telegram);
	}
}
public class AppendBuildSock_Send : State<AppendBuildSock>
{
	private static AppendBuildSock_Send m_instance;
	
	public AppendBuildSock_Send() {
		
	}
	public static AppendBuildSock_Send Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new AppendBuildSock_Send();
		}
		return m_instance;
	}
	
	public  override void Enter (AppendBuildSock entityType)
	{
		base.Enter (entityType);
	}
	
	public override  void Execute (AppendBuildSock entityType)
	{
		// While the session is not in the gaming state, nothing is sent and the entity stays in
		// Send, so this check runs again on each Execute until it passes.
		if(SessionPool.GetClientState(  GameDatas.sGameState  )==GameStateType.NET_STATE_GAMING){//检查状态
			ClientDeBug.gDebug("发送数据到服务器",this);
			entityType.CmdToServer(1);//发送数据到服务器
			// Moving to Idle right after sending keeps the command from being sent again on the
			// next Execute.
			entityType.GetFSM().ChangeState(AppendBuildSock_Idle.Instance());
		}
		base.Execute (entityType);
	}
	
	public override  void Exit (AppendBuildSock entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(AppendBuildSock entityType, Telegram telegram)
	{
		
		return base.OnMessage (entityType, telegram);
	}
}

public class AppendBuildSock_Idle : State<AppendBuildSock>
{
	private static AppendBuildSock_Idle m_instance;
	
	public  AppendBuildSock_Idle() {
		
	}
	public static AppendBuildSock_Idle Instance()
	{
		if(m_instance==null)
		{
			m_instance =  new AppendBuildSock_Idle();
		}
		return m_instance;
	}
	
	public  override void Enter (AppendBuildSock entityType)
	{
		base.Enter (entityType);
	}
	
	public override  void Execute (AppendBuildSock entityType)
	{
		base.Execute (entityType);
	}
	
	public override  void Exit (AppendBuildSock entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage(AppendBuildSock entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
