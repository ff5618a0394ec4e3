/// <summary>
/// 镶嵌实体的ID和镶嵌界面的面板ID。面板来自ViewNavigation.MagicBackNavigation：
/// 镶嵌界面的返回键(Data=100)移除{50,14,13}，带回物品{8,15,12}或装备{9,15,12,16}
/// </summary>
public enum MAIN_CMD_ID
{
    //实体ID，源码里没有它的值，取没有用过的ID
    MDM_GR_Geminla = 406,

    //进入镶嵌界面时带入
    MDM_GR_Drape = 50,
    MDM_GR_Inlay = 14,
    MDM_GR_Forge = 13,

    //进入镶嵌界面时移除的物品/装备界面
    MDM_GR_Bag = 8,
    MDM_GR_Equip = 9,
    MDM_GR_Role = 15,
    MDM_GR_BaseInfo = 12,
    MDM_GR_Shenqi = 16,
    //源码里没有这三个面板的ID，取面板数组里表示"无"的0
    MDM_GR_Shop = 0,
    /// <summary>
    /// Shop, DrapItem and Skill all equal 0, so casting 0 back to a name cannot tell them apart,
    /// and a switch can list only one of them.
    /// </summary>
    MDM_GR_DrapItem = 0,
    MDM_GR_Skill = 0,

    //返回时带回主界面，与别处的{1}相同
    MDM_GR_MainMenu = 1,
}
