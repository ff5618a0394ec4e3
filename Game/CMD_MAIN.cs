/// <summary>
/// 实体ID（服务器主命令），源码里没有它们的值，取没有用过的ID
/// </summary>
public enum CMD_MAIN
{
    /// <summary>
    /// These IDs must not collide with other registered entity IDs such as 3000 or 3001.
    /// </summary>
    MAIN_MESSAGE_GOVERMENT_UP = 408,
    MAIN_MESSAGE_REVENUE = 409,
    MAIN_MESSAGE_COLLEGE = 411,     //修炼
}
