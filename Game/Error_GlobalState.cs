/*
 * States for a state machine driven by socket errors, plus a helper that turns error text into a
 * dialogue request. Error_GlobalState handles message 2002, whose payload is an int error code.
 * When the model has no dialogue showing, it asks the model for a dialogue and releases the screen
 * lock. Otherwise it moves to Error_ShowError, which shows the error panel and passes on to
 * Error_IdleState. All three states are lazily created singletons.
 */
using UnityEngine;

public class Error_GlobalState : State<SocketError>
{   //全局状态
    static Error_GlobalState m_instance;//状态实例
    public Error_GlobalState()
    {
    }


    public static Error_GlobalState Instance()
    {
        if (m_instance == null)
            m_instance = new Error_GlobalState();
        return m_instance;
    }

    public override void Enter(SocketError entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(SocketError entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(SocketError entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(SocketError entityType, Telegram telegram)
    {
        if (telegram.Msg == 2002)
        {
            // The payload must be a boxed int; any other type makes this unboxing cast throw.
            int errorCode = (int)telegram._BehaObj;

            if (!entityType.IsShowDialogue) //原来是没有对话框的
            {      
                // Code 6080 gets its own text. In either branch the code is appended as digits, so
                // code 6080 makes the text end in "6080".
                if (errorCode == 6080) 
                {
                    entityType.dialogue(100, "网络连接异常,请求超时" + errorCode);
                }
                else
                {
                    entityType.dialogue(100, "网络连接异常,请检测网络" + errorCode);
                }

                entityType.dialogue(100, "网络连接异常,请检测网络");
                entityType.closeScreenLock();      
                // Returning here skips the switch to Error_ShowError, so the panel is shown only
                // when a dialogue is already up.
                return true;
            }
            entityType.GetFSM().ChangeState(Error_ShowError.Instance());
            entityType.closeScreenLock();       
            return true;
        }

        return base.OnMessage(entityType, telegram);
    }

    public void openScreenClock(Telegram telegram)
    {
        // Sends message 1 with no delay and a boxed int 0 as payload, which is the form
        // SreenLock_GlobalState reads lockType from for message 1.
        MessageDispatcher.Instance().DispatchMessage(0.0f, -1, 1003, 1, null,
                                0, null);   
    }

    public static void dispacherTextDialogue(int type, string text, int errorCode)
    {
        ClientDeBug.gDebug("错误描述: " + text + " 错误码: " + errorCode, null);

        DialogueStruct diaMgr;
        diaMgr = new DialogueStruct();
        diaMgr.diaType = type;
        // -1 means there is no code and the text is sent as is. Any other value is appended, e.g.
        // ("X", 5) gives "X5".
        if (errorCode == -1)
        {
            diaMgr.diaText = text;
        }
        else 
        {
            diaMgr.diaText = text + errorCode;
        }
    
        // Sent with a 0.01 second delay as message 100 carrying a DialogueStruct, the payload
        // Dialogue_GlobalState expects for that message.
        MessageDispatcher.Instance().DispatchMessage(0.01f, -1, 1004, 100, null,
                                                                    diaMgr, null);
    }
    
}

public class Error_ShowError : State<SocketError>
{
    static Error_ShowError m_instance;//状态实例
    public Error_ShowError()
    {
    }


    public static Error_ShowError Instance()
    {
        if (m_instance == null)
            m_instance = new Error_ShowError();
        return m_instance;
    }

    public override void Enter(SocketError entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(SocketError entityType)
    {
        // Moving to Error_IdleState right after showing the panel keeps later Execute calls from
        // showing it again.
        entityType.ShowErrorPanel();
        entityType.GetFSM().ChangeState(Error_IdleState.Instance());
        base.Execute(entityType);
    }

    public override void Exit(SocketError entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(SocketError entityType, Telegram telegram)
    {
        return  base.OnMessage(entityType, telegram);
    }
}

public class Error_IdleState : State<SocketError>
{
    static Error_IdleState m_instance;//状态实例
    public Error_IdleState()
    {
    }


    public static Error_IdleState Instance()
    {
        if (m_instance == null)
            m_instance = new Error_IdleState();
        return m_instance;
    }

    public override void Enter(SocketError entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(SocketError entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(SocketError entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(SocketError entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
