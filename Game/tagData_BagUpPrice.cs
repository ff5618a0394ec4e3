using System.Runtime.InteropServices;

//仓库扩展价格表 DT_WrhsInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_BagUpPrice
{
	/// <summary>
	/// Two uints, eight bytes. The price applies to that slot number.
	/// </summary>
	public uint dwCount;	//格子序号
	public uint dwPrice;	//价格(金币)
}
