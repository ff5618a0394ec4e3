/// <summary>
/// 3001的刷新类型：建造队列，同CleanCd清除CD后刷新的 {42}
/// </summary>
public enum NAVIGATION_ITEM_NAME
{
    _NI_DATA_NODE = (int)ViewType.JianZhu_Duilie,
}
