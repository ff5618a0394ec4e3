/// <summary>
/// 实体ID
/// </summary>
public class ENTITY_ID
{
    /// <summary>
    /// These are receiver IDs for MessageDispatcher; each must equal the ID the target entity
    /// passes to SetID, or EntityManager finds no entity for it.
    /// </summary>
    public const int ENTITY_ID_HUODONGFRAME = 247;
    public const int ENTITY_ID_ZHUANPAN = 252;
    //ZhengZhan_Global发248/165~168
    public const int ENTITY_ID_HUODONGJIANGLI = 248;
    //ZZXiao发236/2(XiaoData)，ZhengZhan_Global发236/112
    public const int UI_VIEW_JINGONGLUE = 236;
    //ZhengZhan_Global发243/112、243/138
    public const int UI_VIEW_GONGLUE = 243;
    //两个实体的消息7都带小关卡ID：CreateDuWu(234)和FuBenMiaoShu(238)
    public const int UI_VIEW_ORDINARYNOFORMALTEAM = 234;
    public const int UI_VIEW_QUICKSTARTTEAM = 238;
}
