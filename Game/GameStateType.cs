/// <summary>
/// 会话状态：4为已连接
/// </summary>
public class GameStateType
{
    public const int NET_STATE_GAMING = SessionPool.STATE_CONNECTED;
}
