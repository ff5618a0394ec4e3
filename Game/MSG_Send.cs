/*
 * Send state for MSG; all four overrides just call the base State<MSG> methods, so nothing beyond
 * the base behaviour happens here.
 */
using UnityEngine;
using System;

// 发送Message
// MSG_Send的实例
public class MSG_Send : State<MSG>
{
	#region Attribute
	private static MSG_Send m_instance;
	#endregion
	
	#region Method
	public MSG_Send()
	{
		
	}
	
	/// <summary>
	/// Lazily created single instance, returned on every call.
	/// </summary>
	public static MSG_Send Instance()
	{
		if (m_instance == null)
		{
			m_instance = new MSG_Send();
		}
		return m_instance;
	}
	
	public override void Enter(MSG entityType)
	{
		base.Enter(entityType);
	}
	
	public override void Execute(MSG entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit(MSG entityType)
	{
		base.Exit(entityType);
	}
	
	public override bool OnMessage(MSG entityType, Telegram telegram)
	{
		return base.OnMessage(entityType, telegram);
	}
	#endregion
}
