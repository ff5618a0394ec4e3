using UnityEngine;

public class SocketError :BaseGameEntity
{
    private StateMachine<SocketError> m_pStateMachine;
    public UIPanelManager ErrorMgr;
    public UIButton _ErrEnterButton;
    public NewUserTask _NewUserTask = null;
    public bool IsShowDialogue;

	void Start () {
        SetID(1002);

        //实例化状态机
        m_pStateMachine = new StateMachine<SocketError>(this);
        //给与默认状态
        m_pStateMachine.SetCurrentState(Error_IdleState.Instance());
        //设置全局状态强类型
        m_pStateMachine.SetGlobalStateState(Error_GlobalState.Instance());
        //注册
        EntityManager.Instance().RegisterEntity(this);

        // The button requires a click to leave, while ShowErrorPanel leaves by timer.
        _ErrEnterButton.SetValueChangedDelegate(SocketErrDelegate);
	}

    public void SocketErrDelegate(IUIObject obj )
    {
        // Sessions are closed before the scene changes, and unused assets are unloaded first.
        SessionPool.PoolClose();
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("Land");
    }

	void Update () {
        //状态机每帧执行
        m_pStateMachine.SMUpdate();
	}
    /*-------------------------------stateMachine---------------------------------------*/

    /// <summary>
    /// 获取状态机的实例，用于进入状态
    /// </summary>
    /// <returns></returns>
    public StateMachine<SocketError> GetFSM()
    {
        return m_pStateMachine;
    }

    public void ShowErrorPanel()
    {
        Debug.LogWarning("开启掉线面板!!!");

        // The rollback runs only when a NewUserTask is assigned.
        if (_NewUserTask != null)
        {
            Debug.LogWarning("根据任务完成情况开始回滚操作!!!!");
            _NewUserTask.taskRollBack();
        }

        ErrorMgr.BringIn("SocketErrorPanel");
        // If the button is not pressed, the player is returned to the login scene after 6.5 s.
        // This timed path closes the session pool as the button path does.
        Invoke("InvokeLoadLand", 6.5f);
    }

    private void InvokeLoadLand()
    {
        SessionPool.PoolClose();
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("Land");
    }

    /// <summary>
    /// 不管发送的时候是什么类型的数据，接受的时候必须都转型成telegram类
    /// </summary>
    /// <param name="telegram">Received Message(telegram)</param>
    /// <returns></returns>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

 
}
