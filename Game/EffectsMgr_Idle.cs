/*
 * Resting state of the effects manager; it adds nothing to the base state, so every message is
 * answered by EffectsMgr_Global.
 */
using UnityEngine;

public class EffectsMgr_Idle : State<EffectsMgr>
{
    private static EffectsMgr_Idle m_instance;

    public static EffectsMgr_Idle Instance()
	{
		if(m_instance == null)
		{
			m_instance = new EffectsMgr_Idle ();
		}
		return m_instance;
	}
	
	public override void Enter (EffectsMgr entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (EffectsMgr entityType)
	{
		base.Execute(entityType);
	}
	
	public override void Exit (EffectsMgr entityType)
	{
		base.Exit (entityType);
	}

	public override bool OnMessage (EffectsMgr entityType,Telegram telegram)
	{
		return base.OnMessage(entityType,telegram);
	}
}
