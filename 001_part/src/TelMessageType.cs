/// <summary>
/// 服务器回复的子命令（SUB_GR_REQUEST_REP）
/// </summary>
public class TelMessageType
{
    public const int Tel_Replenish_HP_Success = 100;
    public const int Tel_Replenish_MP_Success = 101;
    public const int Tel_Replenish_Silver_Limit = 102;
    public const int Tel_Replenish_Server_Error = 104;
}
