/*
 * Defines the global state of the GeneralDialogue state machine. One instance is created lazily
 * and shared. Every override hands straight to State<GeneralDialogue>, so the base class decides
 * the behavior.
 */
using UnityEngine;

//窗口全局
public class GeneralDialogue_Global : State<GeneralDialogue>
{
    private static GeneralDialogue_Global m_instance;
    public GeneralDialogue_Global()
    {

    }
    /// <summary>
    /// Creates the single instance on the first call and returns that same object on every later
    /// call.
    /// </summary>
    public static GeneralDialogue_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GeneralDialogue_Global();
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
    /// <summary>
    /// Returns whatever the base returns, so this state handles no telegram itself.
    /// </summary>
    public override bool OnMessage(GeneralDialogue entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    } 
}
