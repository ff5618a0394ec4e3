/// <summary>
/// 世界地图（BuildingLevelUp）导航数组里的面板，值是ViewType的面板ID
/// </summary>
public enum NAVIGATION_ACTION
{
    //同joinCityThreeStep进入地图：退出 {1}、返回 {1}
    Primary = (int)ViewType.Primary,
    //世界地图：也作3001的刷新类型，同迁城后刷新世界列表 {30}
    BUILDING = (int)ViewType.World,
    /// <summary>
    /// Holds the same ViewType value as PANEL_FRAME.PAKNAME_WORLD2, so both names open one panel.
    /// </summary>
    AREA_INFO_PANEL = (int)ViewType.World_Back,
    //点城池：对话 + 对话框背景
    AREA_CITY = (int)ViewType.World_Duihua,
    WORLD_CITIES_INFO = (int)ViewType.Dialogue,
    /// <summary>
    /// Each value is cast from ViewType, so renumbering ViewType moves these panel ids with it.
    /// </summary>
    AREA_CITY_INFO = (int)ViewType.AreaCity,
    //点地块：查看玩家成功后 S_BulidingManage 退出 {33,43}
    AREA_USER_INFO = (int)ViewType.World_Duihua_Select,
    //挑战玩家后进入战斗，同GeRenSai、DuiWuInfo的 {65}
    PVP_CHALLENGE_CONFIRM = (int)ViewType.View_Fight,
}
