/// <summary>
/// 日常任务的服务器回复（SUB_GR_DAYJOB）
/// </summary>
public class CMD_GR
{
    /// <summary>
    /// These are reply numbers compared against incoming subcommands; each one equals its
    /// SUB_GR_DAYJOB member, so the numbers are defined only in that enum.
    /// </summary>
    public const int CMD_GR_DayJobListInfo = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_GAIN_SUCCESS;
    public const int CMD_GR_RefreshDayJobList = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_REFR_SUCCESS;
    public const int CMD_GR_NotDayJobList = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_NO_LIST;
    public const int CMD_GR_ReceiveDayJobSueecss = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_GETJOB_SUCCESS;
    public const int CMD_GR_ReceiveDayJobInvalidity = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_INVALID;
    /// <summary>
    /// A general error reply; its payload's error number maps to DayJobErrorType 1–4.
    /// </summary>
    public const int CMD_GR_DayJobError = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_ERROR;
    //任务正在进行中：活动未完成
    public const int CMD_GR_RefreshDayJobIng = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_NOTFINISH;
    public const int CMD_GR_FinishDayJobSueecss = (int)SUB_GR_DAYJOB.SUB_GR_DAYJOB_FINISH;
}
