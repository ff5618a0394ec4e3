/*
 * Waiting state for a Convm entity: every override only forwards to the base State, and Convm_Send
 * moves here once its request is sent.
 */
using System;

public class Convm_Idle: State<Convm> {
	private static Convm_Idle m_instance ;
	
	public Convm_Idle()
	{

	}

	public static Convm_Idle Instance(){
				if (m_instance == null) {
						m_instance = new Convm_Idle  ();
				}
				return m_instance;
		}
	
	public override void Enter( Convm entityType)
	{
		
		base.Enter(entityType);
	}
	
	public override void Execute( Convm entityType)
	{
		

		
		base.Execute(entityType);
		
	}
	
	
	public override void Exit( Convm entityType)
	{
		

		
		base.Exit(entityType);
	}
	
	
	
	public override Boolean OnMessage( Convm entityType , Telegram telegram )
	{
		

		
		return base.OnMessage(entityType,telegram);
	}
}
