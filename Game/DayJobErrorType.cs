/// <summary>
/// 日常任务错误号（CMD_GR_DayJobError.dwErrorID），即DayJob_Global提示文字前的编号
/// </summary>
public enum DayJobErrorType
{
    /// <summary>
    /// These numbers come from the server, so keep them fixed at 1 to 4.
    /// </summary>
    DayJobErrorType_GetDayJobListError = 1,     //"1-获取任务列表时异常"
    DayJobErrorType_RefreshDayJobListError = 2, //"2-刷新任务列表时异常"
    DayJobErrorType_ReceiveError = 3,           //"3-领取任务时"
    DayJobErrorType_DatabaseError = 4,          //"4-查询异常"
}
