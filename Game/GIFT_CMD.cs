/// <summary>
/// 领取礼金的请求子命令：与Gift_DbUser.cs的CmdToServer(1)相同
/// </summary>
public enum GIFT_CMD
{
    /// <summary>
    /// Cast from SUB_GR_REQUEST_GIFT, so this value follows that enum instead of a fixed number.
    /// </summary>
    MDM_USER_SUB_TAKEGIFT = (int)SUB_GR_REQUEST_GIFT.SUB_GR_REQUEST_GIFT,
}
