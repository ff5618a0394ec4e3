/*
 * Current state of entity 249, and it adds no behaviour. Every hook defers to
 * State<HaoYouJiangLi>, so messages 162 and 164 are left to HaoYouJiangLi_Global. Instance returns
 * one lazily created shared object.
 */
using UnityEngine;

public class HaoYouJiangLi_Idle : State<HaoYouJiangLi> {
	private static HaoYouJiangLi_Idle mInstance;
	
	public HaoYouJiangLi_Idle()
	{}
	
	public static HaoYouJiangLi_Idle Instance()
	{
		if(mInstance == null)
		{
			mInstance = new HaoYouJiangLi_Idle();
		}
		return mInstance;
	}
	
	//在状态“begin”中只被调用一次
	public override void Enter(HaoYouJiangLi entityType)
	{
		base.Enter( entityType);
	}
	
	//每当此状态的角色更新调用一次
	public override void Execute(HaoYouJiangLi entityType)
	{
		base.Execute( entityType);
	}
	
	//此状态被结束时调用一次
	public override void Exit(HaoYouJiangLi entityType)
	{
		base.Exit( entityType);
	}
	public override bool OnMessage( HaoYouJiangLi entityType, Telegram telegram )
	{
		return base.OnMessage( entityType, telegram );
	}
}
