/// <summary>
/// 会话状态：4为已连接
/// </summary>
public class ClientGameState
{
    public const int CLIENT_GS_PLAYING = SessionPool.STATE_CONNECTED;
}
