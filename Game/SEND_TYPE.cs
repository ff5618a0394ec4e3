/// <summary>
/// 客服邮件的类型，写入cmd_gr_emailsend.cbType，即CUSTEMSERVICE_TYPE
/// </summary>
public enum SEND_TYPE
{
    /// <summary>
    /// Each member is cast from CUSTEMSERVICE_TYPE, so the value sent equals that enum's value.
    /// </summary>
    Type_BUG = (int)CUSTEMSERVICE_TYPE.BUG,
    Type_JUBAO = (int)CUSTEMSERVICE_TYPE.JUBAO,
    Type_JIANYI = (int)CUSTEMSERVICE_TYPE.JIANYI,
    Type_QITA = (int)CUSTEMSERVICE_TYPE.QITA,
}
