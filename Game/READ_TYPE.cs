/// <summary>
/// 邮件状态（cbState），取EMAIL_STATE的协议值；Email_Global按EMAIL_STATE判断同一个cbState
/// </summary>
public enum READ_TYPE
{
    /// <summary>
    /// Only BYTE_0 is a literal. The other members follow EMAIL_STATE, so their protocol values
    /// change with that enum.
    /// </summary>
    BYTE_0 = 0,                                     //未读；Email.cs:1175,1190写作字面0
    READTYPE_READED = (int)EMAIL_STATE.YESREAD,     //emailItemDel标记已读
    READTYPE_SAVE = (int)EMAIL_STATE.SAVE,          //saveEmailDel，对应EMAIL_STATE.LOCK
    READTYPE_DELETE = (int)EMAIL_STATE.DELETE,      //deleteEmailDel，对应EMAIL_STATE.DELE
}
