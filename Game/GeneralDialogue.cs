/*
 * Runs a dialogue entity through a generic state machine: Start builds the machine with a global
 * and an idle state and registers the entity, Update ticks the machine each frame, and incoming
 * telegrams are handed to it.
 */
using UnityEngine;

public class GeneralDialogue : BaseGameEntity
{
    StateMachine<GeneralDialogue> m_pStateMachine;

    void Start () 
	{			
        m_pStateMachine = new StateMachine<GeneralDialogue>(this);

        SetID(3002);

        m_pStateMachine.SetGlobalStateState(GeneralDialogue_Global.Instance());

        m_pStateMachine.SetCurrentState(GeneralDialogue_Idle.Instance());

        // Registration comes last, so any telegram routed here already finds the state machine
        // built and both of its states set.
        EntityManager.Instance().RegisterEntity(this);
    }

    // Update is called once per frame
	void Update () 
	{	
		m_pStateMachine.SMUpdate();
	}

    public StateMachine<GeneralDialogue> GetFSM() {
        return m_pStateMachine;
    }

    public
    override bool HandleMessage(Telegram telegram) {
        return m_pStateMachine.HandleMessage(telegram);
    }
}
