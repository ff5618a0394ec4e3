#region 建筑类型
public enum CityBuilding
{
	/// <summary>
	/// Starts at 1, so 0 names no building.
	/// </summary>
	CITY_MAINBUILDING	= 1,	//主殿
	CITY_TREASURY		= 2,	//厢房
	CITY_COLLEGE		= 3,	//学院
	CITY_ARENA			= 4,	//演武场
	CITY_SHOP			= 5,	//皇室商店
	CITY_MARKET			= 6,	//城西集市
	CITY_ALTAR			= 7,	//祭祀坛
};
#endregion  建筑类型
