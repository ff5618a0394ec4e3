/// <summary>
/// 实体ID
/// </summary>
public class ENTITY_ID
{
    public const int ENTITY_ID_HUODONGFRAME = 247;
    public const int ENTITY_ID_ZHUANPAN = 252;
}
