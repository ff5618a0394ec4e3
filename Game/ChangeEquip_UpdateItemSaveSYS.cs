/*
 * Refreshes the local item store after a successful extraction. In one Execute pass it updates the
 * destination slot from the stored reply and the source slot from the original request, which are
 * the two slots ChangeEquip_Global rewrote, then returns to ChangeEquip_Idle.
 */
using System;
using UnityEngine;
public class ChangeEquip_UpdateItemSaveSYS: State<ChangeEquip> {
	private static ChangeEquip_UpdateItemSaveSYS m_instance ;
	
	public ChangeEquip_UpdateItemSaveSYS()
	{
		
	}
	
	public static ChangeEquip_UpdateItemSaveSYS Instance(){
		if (m_instance == null) {
			m_instance = new ChangeEquip_UpdateItemSaveSYS  ();
		}
		return m_instance;
	}
	
	public override void Enter( ChangeEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( ChangeEquip entityType)
	{
		
		Debug.Log("UpdateViewSys");
		
		entityType._item_save.updateItem(entityType.cmd_gr_TakeSysItemSuccess.cbDstPos);
		entityType._item_save.updateItem(entityType.cmd_gr_RequestInlay.cbSrcIndex);

		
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
