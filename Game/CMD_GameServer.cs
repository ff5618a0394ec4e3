//
// CMD_GameServer.cs
// CMD COMMAND ( GameServer )
//

using System.Net.Sockets;
using System.Runtime.InteropServices;

#region Structures

//游戏服务器信息
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagGameServer
{
	public ushort wServerID;									//房间标识号
	/// <summary>
	/// The ByValArray SizeConst fixes this field at 64 bytes in the marshalled layout, so changing
	/// it shifts every later field and breaks parsing of the server's bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]	//mono: don't us the string type, slow!
	public byte[] szServerName;			//房间名称
	/// <summary>
	/// Field order and types must match the sender exactly; with Pack = 4 the uint after a ushort
	/// is preceded by padding.
	/// </summary>
	public uint IsNewServer; //是否最新开放的服务器
	public ushort wServerPort;									//房间端口
	public uint dwServerAddr;									//房间地址
	public ushort wOnLineCount;								//在线人数
	public ushort wMaxConnect;									//最多连接
	public ushort wYear;
	public ushort wSeason;
}

#endregion

//记录
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagNormalMissionsSave
{
	/// <summary>
	/// Nine single-byte fields in sequence; the struct's marshalled size is padded to a multiple of
	/// 4.
	/// </summary>
	public byte cbMainJobLine;									//主线任务顺序信息
	public byte cbLvlUpLine;										//升级任务顺序信息
	public byte cbMainBldLine;									//主殿任务顺序
	public byte cbTreasuryLine;									//御金库任务顺序
	public byte cbMarketLine;									//市场任务顺序 
	public byte cbArenaLine;										//竞技 任务顺序
	public byte cbShopLine;										//商店任务顺序
	public byte cbAltarLine;										//祭坛任务顺序
	public byte cbCollegeLine;									//学院顺序
}
