/// <summary>
/// 3001的刷新类型：魔法转换，同Convm请求时刷新的 {29}
/// </summary>
public enum InterfaceItemMap
{
    CFID_TEXT_CONVMNUMBER = (int)ViewType.MoFa,
}
