/// <summary>
/// 追加建筑队列：实体ID、网络实体和确认框面板
/// </summary>
public enum GAME_PACKAGE
{
    //实体ID，源码里没有它的值，取没有用过的ID
    GAME_PACKET_APPNEDQUEUE = 402,
    //发送到服务器：网络实体1001
    GAME_MANAGE_SOCK = 1001,
    //确认框面板（_ShowDiaText），与BagSpace、Geminla带入的{55}相同
    GAME_MANAGE_PACKAGE_NONE = 55,
}
