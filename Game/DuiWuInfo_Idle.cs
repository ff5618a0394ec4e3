/*
 * An idle state for DuiWuInfo that adds no behaviour of its own; entering, executing, exiting and
 * messages all go straight to the base State.
 */
using UnityEngine;

public class DuiWuInfo_Idle : State<DuiWuInfo>
{
	//构造单例
	private static DuiWuInfo_Idle m_instance;
	public  DuiWuInfo_Idle(){}
	/// <summary>
	/// Creates one shared instance on first use and returns it on each later call.
	/// </summary>
	public static DuiWuInfo_Idle Instance()
	{
		if(m_instance == null)
			m_instance = new DuiWuInfo_Idle(); 
		return m_instance;
	}
	//~构造单例
	public override void Enter (DuiWuInfo entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (DuiWuInfo entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (DuiWuInfo entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (DuiWuInfo entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
