/// <summary>
/// 会话状态：4为已连接
/// </summary>
public enum GameState
{
    GameState_StartConnect = 4,
    Busy = 4,
}
