/*
 * Defines the idle state of the GeneralDialogue state machine as a lazily created singleton.
 * Enter, Execute, Exit and OnMessage all forward to State<GeneralDialogue>, so this state adds
 * nothing to the base behavior.
 */
using UnityEngine;

//闲置
public class GeneralDialogue_Idle : State<GeneralDialogue>
{
    private static GeneralDialogue_Idle m_instance;
    public GeneralDialogue_Idle()
    {

    }
    /// <summary>
    /// Builds the instance on the first call only, so every caller shares one state object.
    /// </summary>
    public static GeneralDialogue_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GeneralDialogue_Idle();
        }
        return m_instance;
    }
    public override void Enter(GeneralDialogue entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(GeneralDialogue entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(GeneralDialogue entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(GeneralDialogue entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    } 
}
