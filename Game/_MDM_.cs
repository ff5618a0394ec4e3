/// <summary>
/// 实体ID（服务器主命令）
/// </summary>
public enum _MDM_
{
    //邮件：ZhengZhan_Global把邮件里看的战报结果发给15/112
    MDM_GR_EMAIL = 15,
}
