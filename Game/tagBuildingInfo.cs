using System.Runtime.InteropServices;

//主玩家城市的建筑等级
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tagBuildingInfo
{
	/// <summary>
	/// Pack 1 with seven bytes. A level above 255 cannot be stored.
	/// </summary>
	public byte cbMainLevel;									//主殿
	public byte cbMarketLevel;									//市场
	public byte cbTreasuryLevel;								//御金库
	public byte cbAltarLevel;									//祭坛
	public byte cbShopLevel;									//商店
	public byte cbArenaLevel;									//竞技场
	public byte cbCollegeLevel;									//学院
}
