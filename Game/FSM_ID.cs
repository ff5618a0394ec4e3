/// <summary>
/// 实体ID
/// </summary>
public enum FSM_ID
{
    //建筑：ZhengZhan_Global把挑战玩家的结果发给16
    ID_Building = 16,
    //网络实体
    ID_ClientNetWork = 1001,
}
