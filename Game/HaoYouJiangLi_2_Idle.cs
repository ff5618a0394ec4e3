/*
 * Current state of entity 251, and it adds no behaviour. Each hook defers to
 * State<HaoYouJiangLi_2>, leaving messages 162 and 163 to HaoYouJiangLi_2_Global. Instance lazily
 * creates one shared object and reuses it.
 */
using UnityEngine;

public class HaoYouJiangLi_2_Idle : State<HaoYouJiangLi_2> {
	private static HaoYouJiangLi_2_Idle mInstance;
	
	public HaoYouJiangLi_2_Idle()
	{}
	
	public static HaoYouJiangLi_2_Idle Instance()
	{
		if(mInstance == null)
		{
			mInstance = new HaoYouJiangLi_2_Idle();
		}
		return mInstance;
	}
	
	//在状态“begin”中只被调用一次
	public override void Enter(HaoYouJiangLi_2 entityType)
	{
		base.Enter( entityType);
	}
	
	//每当此状态的角色更新调用一次
	public override void Execute(HaoYouJiangLi_2 entityType)
	{
		base.Execute( entityType);
	}
	
	//此状态被结束时调用一次
	public override void Exit(HaoYouJiangLi_2 entityType)
	{
		base.Exit( entityType);
	}
	public override bool OnMessage( HaoYouJiangLi_2 entityType, Telegram telegram )
	{
		return base.OnMessage( entityType, telegram );
	}
}
