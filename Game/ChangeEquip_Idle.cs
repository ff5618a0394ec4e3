/*
 * Waiting state for a ChangeEquip entity between requests. Enter, Execute, Exit and OnMessage all
 * only forward to the base State; ChangeEquip_Send and both update states return here when they
 * finish.
 */
using System;

public class ChangeEquip_Idle: State<ChangeEquip> {
	private static ChangeEquip_Idle m_instance ;
	
	public ChangeEquip_Idle()
	{

	}

	public static ChangeEquip_Idle Instance(){
				if (m_instance == null) {
						m_instance = new ChangeEquip_Idle  ();
				}
				return m_instance;
		}
	
	public override void Enter( ChangeEquip entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( ChangeEquip entityType)
	{
		


		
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
