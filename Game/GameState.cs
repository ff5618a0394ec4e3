/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum GameState
{
    /// <summary>
    /// Both members have the same value, so they cannot be told apart at run time.
    /// </summary>
    GameState_StartConnect = SessionPool.STATE_CONNECTED,
    Busy = SessionPool.STATE_CONNECTED,
}
