/// <summary>
/// 实体ID
/// </summary>
public enum BaseEntityType
{
    //小关卡界面ZZXiao(233)
    ZhengZha_Fu = 233,
}
