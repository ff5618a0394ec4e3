/*
 * Applies a successful equip or unequip to the view and the local item store in a single Execute
 * pass, then returns to ChangeEquip_Idle. It depends on ChangeEquip_Global having stored
 * cmd_gr_changeEquipSucess before switching here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ChangeEquip_UpdateItemSave: State<ChangeEquip> {
	private static ChangeEquip_UpdateItemSave m_instance ;
	
	public ChangeEquip_UpdateItemSave()
	{
		
	}
	
	public static ChangeEquip_UpdateItemSave Instance(){
		if (m_instance == null) {
			m_instance = new ChangeEquip_UpdateItemSave  ();
		}
		return m_instance;
	}
	
	public override void Enter( ChangeEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( ChangeEquip entityType)
	{
		
		Debug.Log("UpdateView");
		//ColumnIndex: 0 "主角属性" 1 "技能" 2 "背包" 3 "装备" 4 "宠物" 5 "药剂" 6 "兑换" 7 "关卡" 8 "投放" 9 "商店" 10 "战斗" 11 "主界面"
		int[] equip= new int[]{	17,//背包——装备
			18};//背包 ——装备东西
		
		// Key 0 maps to the view codes to refresh. The dictionary is rebuilt on each pass and
		// handed to ViewNavigation along with the deposit-box equipment message.
		Dictionary<int,int[]> updateView = new Dictionary<int, int[]>();
		updateView.Add(0,equip);
		
		entityType.ViewNavigation(NAVIGATION_MESSAGE.NAV_DEPOSITBOX_VIEWEQUIP,updateView);
		
		//更新本地数据
		entityType._item_save.updateEquipItem(entityType.cmd_gr_changeEquipSucess);
		
		entityType.GetFSM().ChangeState(ChangeEquip_Idle.Instance());
		
		base.Execute(entityType);
	}
	
	
	public override void Exit( ChangeEquip entityType)
	{
		
		
		
		base.Exit(entityType);
	}
	
	
	
	public override Boolean OnMessage( ChangeEquip entityType , Telegram telegram )
	{
		
		
		
		return base.OnMessage(entityType,telegram);
	}
}
