/*
 * Holds two singleton states for ZhuanPan. Idle only defers to the base State. Global handles
 * messages: 146 hands raw bytes to SetZhuanPanInfo, and 147 decodes a DB_GR_BACK_GETGIFT reply,
 * spins to its cbType and charges 100 points. 148 reports too few points and unlocks the start
 * button, 3 calls InitSBGS, and any other message falls through to the base handler.
 */
using UnityEngine;

public class ZhuanPan_Global : State<ZhuanPan>
{
	private static ZhuanPan_Global mInstance;
	public ZhuanPan_Global ()
	{
	}
	
	public static ZhuanPan_Global Instance ()
	{
		// Created on the first call and the same object is returned afterwards.
		if (mInstance == null) {
			mInstance = new ZhuanPan_Global ();
		}
		return mInstance;
	}
	
	public override void Enter (ZhuanPan entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (ZhuanPan entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (ZhuanPan entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (ZhuanPan entityType, Telegram telegram)
	{
		if (telegram.Msg == 146) {
			byte[] tempObj = telegram._BehaObj as byte[];
			Debug.Log ("telegram.behaobj.length : " + tempObj.Length);
			entityType.SetZhuanPanInfo (tempObj);
			return true;
		} else if (telegram.Msg == 147) {
			SystemPackage tempObj = telegram._BehaObj as SystemPackage;
			byte[] buf = tempObj.dataObj;
			
			DB_GR_BACK_GETGIFT result;
			result = new DB_GR_BACK_GETGIFT ();
			// The package's data bytes are unpacked into the struct. Only cbType is used, to
			// choose where the wheel stops.
			result = (DB_GR_BACK_GETGIFT)GameTools.BytesToStruct (buf, typeof(DB_GR_BACK_GETGIFT));
			
			entityType.InitZhuanPan (result.cbType);
			
			entityType.jifenNumber -= 100;
			
			// Each draw costs 100 points and integer division drops the remainder. For example,
			// 350 points become 250, which gives 2 draws.
			entityType.choujiangCount = entityType.jifenNumber / 100;
			
			entityType.SetJiFenBangInfo (entityType.jifenNumber, entityType.choujiangCount);
			
			return true;
		} else if (telegram.Msg == 148) {
			// Sends code 2 to entity 247 with no delay. The dialogue message means "not enough
			// points", and clearing isMove and re-enabling start let the player try again.
			MessageDispatcher.Instance ().DispatchMessage (0.0001f, entityType.ID (), 247, 2, entityType, null, null);
			entityType.dialogue (0, "积分不足");
			entityType._startBtn.controlIsEnabled = true;
			entityType.isMove = false;
			return true;
		} else if (telegram.Msg == 3) {
			entityType.InitSBGS ();
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}

public class ZhuanPan_Idle : State<ZhuanPan>
{
	private static ZhuanPan_Idle mInstance;
	public ZhuanPan_Idle ()
	{
	}
	
	public static ZhuanPan_Idle Instance ()
	{
		// Created on the first call and reused, like the global state.
		if (mInstance == null) {
			mInstance = new ZhuanPan_Idle ();
		}
		return mInstance;
	}
	
	public override void Enter (ZhuanPan entityType)
	{
		base.Enter (entityType);
	}
	
	public override void Execute (ZhuanPan entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (ZhuanPan entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool OnMessage (ZhuanPan entityType, Telegram telegram)
	{
		return base.OnMessage (entityType, telegram);
	}
}
