/*
 * States for an UpdateDataBase entity, each a lazily created shared instance.
 * Updata_DataBase_ToCity does a one-shot hand-off. On its first Execute it dispatches message 1003
 * through MessageDispatcher, calls toCityScene and moves the FSM to Updata_DataBase_Idle.
 * Updata_DataBase_Updata calls updataDatas on every Execute without leaving the state.
 * Updata_DataBase_Send only forwards to the base State, and Updata_DataBase_Idle overrides
 * nothing.
 */
using UnityEngine;
public class Updata_DataBase_ToCity : State<UpdateDataBase>
{
    private static Updata_DataBase_ToCity m_instance;
    public Updata_DataBase_ToCity()
    {
      
    }
    public static Updata_DataBase_ToCity Instance()
    {
        if (m_instance==null)
        {
            m_instance=new Updata_DataBase_ToCity();
        }
        return m_instance;
    }

    public override void Enter(UpdateDataBase entityType)
    {
        base.Enter(entityType);
       
    }

    public override void Execute(UpdateDataBase entityType)
    {
       
       Debug.Log("____________________________ ");
       
       
        
       // Message 1003 is dispatched with the entity's own ID and the entity itself as arguments,
       // and it is sent before toCityScene runs.
       MessageDispatcher.Instance().DispatchMessage(0, entityType.ID(), 1003,
                                                       1, entityType, 0, null);
        
        
        entityType.toCityScene();
        // Switching to Idle inside Execute makes this state's work run once; base.Execute still
        // runs afterwards on this state object.
        entityType.GetFSM().ChangeState(Updata_DataBase_Idle.Instance());
        base.Execute(entityType);
    }

    public override void Exit(UpdateDataBase entityType)
    {
        base.Exit(entityType);
    
    }

    public override bool OnMessage(UpdateDataBase entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }



}




public class Updata_DataBase_Updata : State<UpdateDataBase>
{
    private static Updata_DataBase_Updata m_instance;
    public Updata_DataBase_Updata()
    {

    }
    public static Updata_DataBase_Updata Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_DataBase_Updata();
        }
        return m_instance;
    }

    public override void Enter(UpdateDataBase entityType)
    {
        base.Enter(entityType);
        
    }

    public override void Execute(UpdateDataBase entityType)
    {
       
        // Runs on every Execute while this state is current, since nothing here changes the FSM's
        // state.
        entityType.updataDatas();
        
        base.Execute(entityType);
    }

    public override void Exit(UpdateDataBase entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(UpdateDataBase entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}

/// <summary>
/// Pass-through state; each override only defers to State&lt;UpdateDataBase&gt;.
/// </summary>
public class Updata_DataBase_Send : State<UpdateDataBase>
{
    private static Updata_DataBase_Send m_instance;
    public Updata_DataBase_Send()
    {

    }
    public static Updata_DataBase_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_DataBase_Send();
        }
        return m_instance;
    }

    public override void Enter(UpdateDataBase entityType)
    {
        base.Enter(entityType);

    }

    public override void Execute(UpdateDataBase entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(UpdateDataBase entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(UpdateDataBase entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

}



/// <summary>
/// Declares no overrides, so Enter, Execute, Exit and OnMessage all come from
/// State&lt;UpdateDataBase&gt;; Updata_DataBase_ToCity moves the FSM here after its single run.
/// </summary>
public class Updata_DataBase_Idle : State<UpdateDataBase>
{
    private static Updata_DataBase_Idle m_instance;
    public Updata_DataBase_Idle()
    {

    }
    public static Updata_DataBase_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_DataBase_Idle();
        }
        return m_instance;
    }

   



}
