/// <summary>
/// 全局定义
/// </summary>
public class GlobalMacros
{
    //声望实体ID（Repute），来源中没有数字，取未被其他实体使用的值
    public const int CHAR106 = 206;
}
