/*
 * One leaderboard row: five uints, two bytes and a 32-byte name make 54 bytes, padded to 56 under
 * Pack 4.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 排行榜的一行，Charts的消息100-106都是这个结构，dwData的意思跟着排行榜变（金币，单挑，装备，战争，星级，官职，成就）
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct tagChartsInfo
{
    public uint dwRate;         //名次
    public uint dwUserId;       //用户ID
    public uint dwUserLevel;    //用户等级
    public uint dwData;         //排行数据
    public uint dwDataEx;       //附加数据（战争排行用）
    public byte cbOccupation;   //职业
    /// <summary>
    /// At two bytes per UTF-16 character, szName holds at most sixteen characters.
    /// </summary>
    public byte cbSzLength;     //名字的字数
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szName;       //名字，UTF-16
}
