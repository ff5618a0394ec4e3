/// <summary>
/// 进入世界地图的面板（joinCityThreeStep），同刷新类型 {30} 和Zhengzhan退出的 {30,70,31}
/// </summary>
public enum PANEL_FRAME
{
    PAKNAME_WORLD = (int)ViewType.World,
    PAKNAME_WORLD2 = (int)ViewType.World_Back,
}
