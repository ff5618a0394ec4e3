/*
 * Global state for a SimulateAT entity, shared by every entity through a lazily created instance;
 * only OnMessage does work, and only for the simulate-AT message. The entity's myId chooses
 * whether the payload's first int is passed to Attack or to Behit. Whatever the id, a message is
 * then queued to the SIMULATESKILL receiver with a three-second delay, and the telegram counts as
 * handled.
 */
using UnityEngine;

public class SimulateAT_Global : State<SimulateAT>
{
	private static SimulateAT_Global m_instance;
	
	public SimulateAT_Global()
	{
		
	}
	
	public static SimulateAT_Global Instance()
	{
		if(m_instance == null)
		{
			m_instance = new SimulateAT_Global();
		}
		return m_instance;
	}
	public override void Enter (SimulateAT entityType)
	{
		base.Enter(entityType);
	}
	public override void Execute (SimulateAT entityType)
	{
		base.Execute(entityType);
	}
	public override void Exit (SimulateAT entityType)
	{
		base.Exit(entityType);
	}
	public override bool OnMessage (SimulateAT entityType, Telegram telegram)
	{
		if(telegram.Msg == (int)MESSAGE_TYPE.MSG_SIMULATE_AT_MESSAGE)
		{
			switch(entityType.myId)
			{
				case MATCHINES_ID.SIMULATEACTOR:
					// The payload must be an int array with at least one element; another object
					// type makes the cast throw, and an empty array fails at index 0.
					int[] _tempInt_1 = (int[]) telegram._BehaObj;
					int _tempActorIndex = _tempInt_1[0];
					Debug.Log("tempactor : " + _tempActorIndex);
					entityType.Attack (_tempActorIndex);
					break;
				case MATCHINES_ID.SIMULATETARGET:
					int[] _tempInt_2 = (int[]) telegram._BehaObj;
					int _tempTargetIndex = _tempInt_2[0];
					Debug.Log("temptarget ; " + _tempTargetIndex);
					entityType.Behit (_tempTargetIndex);
					break;
				default:
					break;
			}
			MessageDispatcher.Instance().DispatchMessage(3f,-1,(int)MATCHINES_ID.SIMULATESKILL,(int)MATCHINES_MESSAGE_TYPE.MSG_REGISTE_ANIMATIONSTATE,entityType,null,null);
			return true;
		}
		return base.OnMessage (entityType, telegram);
	}
}
