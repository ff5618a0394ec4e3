/*
 * Current state of entity 250, and it adds no behaviour. Every hook defers to
 * State<HaoYouJiangLi_1>, leaving message 162 to HaoYouJiangLi_1_Global. Instance creates one
 * shared object on first use and returns it afterwards.
 */
using UnityEngine;

public class HaoYouJiangLi_1_Idle : State<HaoYouJiangLi_1> {
	private static HaoYouJiangLi_1_Idle mInstance;
	
	public HaoYouJiangLi_1_Idle()
	{}
	
	public static HaoYouJiangLi_1_Idle Instance()
	{
		if(mInstance == null)
		{
			mInstance = new HaoYouJiangLi_1_Idle();
		}
		return mInstance;
	}
	
	//在状态“begin”中只被调用一次
	public override void Enter(HaoYouJiangLi_1 entityType)
	{
		base.Enter( entityType);
	}
	
	//每当此状态的角色更新调用一次
	public override void Execute(HaoYouJiangLi_1 entityType)
	{
		base.Execute( entityType);
	}
	
	//此状态被结束时调用一次
	public override void Exit(HaoYouJiangLi_1 entityType)
	{
		base.Exit( entityType);
	}
	public override bool OnMessage( HaoYouJiangLi_1 entityType, Telegram telegram )
	{
		return base.OnMessage( entityType, telegram );
	}
}
