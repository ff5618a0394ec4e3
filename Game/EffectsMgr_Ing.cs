/*
 * Waiting state entered after an effect starts: each frame it checks the tracked effect animation
 * and, once it stops, releases it, replies ACTOR_END_ACTION and returns to Idle.
 */
using UnityEngine;

public class EffectsMgr_Ing : State<EffectsMgr>
{
    private static EffectsMgr_Ing m_instance;

    public static EffectsMgr_Ing Instance()
	{
		if(m_instance == null)
		{
			m_instance = new EffectsMgr_Ing ();
		}
		return m_instance;
	}
	
	public override void Enter (EffectsMgr entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (EffectsMgr entityType)
	{
        // No tracked effect means nothing to wait for, and the state stays as it is.
        if(entityType.effectAnim==null)
        {
            return;
        }
        // Works because PlayEffect sets the effect's wrap mode to Once, so playback ends by
        // itself.
        if(entityType.effectAnim.isPlaying == false)
        {
            ReleaseAnim.Release(entityType.effectAnim , entityType.effectClip);
            entityType.MessageToFightFactory(0.0001f);
            entityType.GetFSM().ChangeState(EffectsMgr_Idle.Instance());
        }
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
