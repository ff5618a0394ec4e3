using System.Runtime.InteropServices;

//在线礼包表 DT_GftInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_GiftInfo
{
	public uint dwLevel;	//礼包序号
	public uint dwOnlineTime;	//在线时间(分钟)
	/// <summary>
	/// Three padding bytes follow under Pack 4, so the struct is 16 bytes.
	/// </summary>
	public byte cbResourceType;	//奖励资源类型
	public uint dwResourceCount;	//奖励资源数量
}
