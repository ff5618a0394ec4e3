/*
 * Three state objects for a dialogue model's state machine, each a lazily created singleton shared
 * by every model that uses it. Dialogue_GlobalState watches for message 100, whose payload is a
 * DialogueStruct. It copies the struct's text onto the model and switches the machine to
 * Dialogue_Create, whose Enter asks the model to build the dialogue. Dialogue_Idle only passes
 * every call on to the base State.
 */
using UnityEngine;
/// <summary>
/// 对话框
/// </summary>
public class Dialogue_GlobalState : State<DialogueModel>
{   //全局状态
    /// <summary>
    /// Created on the first Instance() call. The state keeps no per-model data, so one object
    /// serves every model.
    /// </summary>
    static Dialogue_GlobalState m_instance;//状态实例
    public Dialogue_GlobalState()
    {
    }
    public static Dialogue_GlobalState Instance()
    {
        if (m_instance == null)
            m_instance = new Dialogue_GlobalState();
        return m_instance;
    }

    public override void Enter(DialogueModel entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(DialogueModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(DialogueModel entityType)
    {

        base.Exit(entityType);
    }
    public override bool OnMessage(DialogueModel entityType, Telegram telegram)
    {
        if (telegram.Msg == 100)
        {

            // A payload of any other type on message 100 makes this cast throw.
            DialogueStruct diaStruct = (DialogueStruct)telegram._BehaObj;
  
            // The text is stored before the state change, so it is already on the model when
            // Dialogue_Create.Enter calls createDialogue.
            entityType.dialogueText = diaStruct.diaText;
            entityType.GetFSM().ChangeState(Dialogue_Create.Instance());
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 创建动态文字
/// </summary>
public class Dialogue_Create : State<DialogueModel>
{
    static Dialogue_Create m_instance;//状态实例
    public Dialogue_Create()
    {
    }


    public static Dialogue_Create Instance()
    {
        if (m_instance == null)
            m_instance = new Dialogue_Create();
        return m_instance;
    }

    public override void Enter(DialogueModel entityType)
    {
        // The dialogue is built on entry, once for each switch into this state, rather than on
        // each Execute.
        entityType.createDialogue();
        base.Enter(entityType);
    }

    public override void Execute(DialogueModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(DialogueModel entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(DialogueModel entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// 对话框--待机状态
/// </summary>
public class Dialogue_Idle : State<DialogueModel>
{
    static Dialogue_Idle m_instance;//状态实例
    public Dialogue_Idle()
    {
    }


    public static Dialogue_Idle Instance()
    {
        if (m_instance == null)
            m_instance = new Dialogue_Idle();
        return m_instance;
    }

    public override void Enter(DialogueModel entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(DialogueModel entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(DialogueModel entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(DialogueModel entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
