using System.Runtime.InteropServices;

//建筑队列价格表 DT_BldInf 的一行
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_BuildSockPrice
{
	/// <summary>
	/// The same layout as tagData_BagUpPrice: two uints, eight bytes.
	/// </summary>
	public uint dwCount;	//队列序号
	public uint dwPrice;	//价格(金币)
}
