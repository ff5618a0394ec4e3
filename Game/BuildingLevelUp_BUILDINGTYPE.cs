/// <summary>
/// 建筑升级：建筑类型
/// </summary>
public partial class BuildingLevelUp
{
    /// <summary>
    /// 建筑类型，UpdataViewItem.ViewUpdataBuildLevel按它选升级的建筑。
    /// 数值和CityBuilding.cs、S_BulidingManage.cs里BuildingType的case 1-7一样
    /// </summary>
    public enum BUILDINGTYPE
    {
        /// <summary>
        /// Do not renumber these values: they must stay equal to the plain case labels 1-7 used for
        /// BuildingType.
        /// </summary>
        RESIDENCE = 1,  //官邸（主殿）
        TREASURY = 2,   //厢房
        COLLEGE = 3,    //学院
        ARENA = 4,      //演武场
        SHOP = 5,       //商店
        MARKET = 6,     //集市
        ALTAR = 7,      //祭坛
    }
}
