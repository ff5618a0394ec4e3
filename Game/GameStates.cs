/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum GameStates
{
    SERVER_OPERATION_OK = SessionPool.STATE_CONNECTED,
}
