/// <summary>
/// 活动的请求子命令：Activity.cs的CmdToServer(1)带数据，CmdToServer(2)不带
/// </summary>
public enum CMD_GR_Info
{
    /// <summary>
    /// Both values mirror SUB_GR_ACTIVITY members, so that enum alone defines the numbers.
    /// </summary>
    SUB_GR_COMPLETE_ACTIVITY = (int)SUB_GR_ACTIVITY.SUB_GR_ACTIVITY,
    SUB_GR_COMPLETE_ACTIVITY_REP = (int)SUB_GR_ACTIVITY.SUB_GR_GETACTIVITYSAVE,
}
