/// <summary>
/// 服务器回复的子命令：补给（SUB_GR_REQUEST_REP）和礼金（SUB_GR_REQUEST_GIFT）
/// </summary>
public class TelMessageType
{
    public const int Tel_Replenish_HP_Success = 100;
    public const int Tel_Replenish_MP_Success = 101;
    public const int Tel_Replenish_Silver_Limit = 102;
    /// <summary>
    /// No constant here uses 103. 104 is the server error.
    /// </summary>
    public const int Tel_Replenish_Server_Error = 104;

    //Gift_DbUser：错误回复带CMD_GR_GiftError
    public const int Tel_Gift_Apply_Success = (int)SUB_GR_REQUEST_GIFT.SUB_GR_GIFT_SUCCESS;
    /// <summary>
    /// Cast from SUB_GR_REQUEST_GIFT, so these follow the server's enum.
    /// </summary>
    public const int Tel_Gift_Apply_Fail = (int)SUB_GR_REQUEST_GIFT.SUB_GR_GIFT_FAILED;
    public const int Tel_Gift_Apply_Error = (int)SUB_GR_REQUEST_GIFT.SUB_GR_GIFT_ERROR;
}
