/// <summary>
/// Turns server replies for the 360 payment flow into actions on the GamePay entity. Message 100
/// carries token data, which is decoded from the SystemPackage bytes, stored on the entity, and
/// used to move the machine into GamePay_360Pay, whose Execute sends the payment. Message 101 shows
/// a failure dialogue, and message 102 reports the pay result. The lifecycle methods only forward
/// to the base class.
/// </summary>
public class GamePay_Global : State<GamePay> {
    private static GamePay_Global m_instance = null;
    public GamePay_Global()
    {

    }
    /// <summary>
    /// 传输对象
    /// </summary>
    public static GamePay_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GamePay_Global();
        }
        return m_instance;
    }

    /// <summary>
    /// 当Enter之前执行
    /// </summary>
    public override void Enter(GamePay entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 执行执行状态的逻辑
    /// </summary>
    public override void Execute(GamePay entityType)
    {
        base.Execute(entityType);
    }
    /// <summary>
    /// 退出之前调用
    /// </summary>
    public override void Exit(GamePay entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 收到消息执行回调函数
    /// </summary>
    public override bool OnMessage(GamePay entityType,Telegram telegram)
    {
        if (telegram.Msg == 100)
        {
            SystemPackage _MsgCommand = (SystemPackage)telegram._BehaObj;
            DB_GR_PayForCoinOn360PtSuccess data = (DB_GR_PayForCoinOn360PtSuccess)GameTools.BytesToStruct(_MsgCommand.dataObj, typeof(DB_GR_PayForCoinOn360PtSuccess));
            // Keeping the decoded token on the entity lets it outlive this telegram once the state
            // changes.
            entityType._GetTokenSucess = data;
            entityType.GetFSM().ChangeState(GamePay_360Pay.Instance());
            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == 101)
        {
            SystemPackage _MsgCommand = (SystemPackage)telegram._BehaObj;
            DB_GR_PayForCoinOn360PtError data = (DB_GR_PayForCoinOn360PtError)GameTools.BytesToStruct(_MsgCommand.dataObj, typeof(DB_GR_PayForCoinOn360PtError));
            entityType.dialogue(100, "获取ToKen失败");
            // The error code is only logged here and does not reach the player.
            UnityEngine.Debug.Log(data.dwErrorCode);
            entityType.closeScreenLock();
            return true;
        }
        if (telegram.Msg == 102)
        {
            SystemPackage _MsgCommand = (SystemPackage)telegram._BehaObj;
            DB_GR_PayResultOn360PtSuccess data = (DB_GR_PayResultOn360PtSuccess)GameTools.BytesToStruct(_MsgCommand.dataObj, typeof(DB_GR_PayResultOn360PtSuccess));
            // Only a status of 1 credits the view and shows the purchase dialogue. Any other
            // status closes the lock silently.
            if(data.dwPayStatus == 1)
            {
               
                // For example, 500 golds gives the array {2, 0, 500}.
                entityType.UpdataViewUser(new int[] { 2, 0, (int)data.dwGoldsCount });
                entityType.dialogue(100, "购买" + (int)data.dwGoldsCount + "金币成功!");
            }
            // Every handled code ends by closing the screen lock and returning true, so the base
            // never sees codes 100 to 102.
            entityType.closeScreenLock();
            return true;
        }
        return base.OnMessage(entityType,telegram);
    }
}
