/*
 * Describes one row with a 32-byte name, a 16-bit table count and two flag bytes; Pack 1 makes it
 * exactly 36 bytes.
 */
using System;
using System.Runtime.InteropServices;
#region
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct CMD_GR_ReturnList
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szPlayerName;
    public UInt16 table_num;                   //桌子数量
    public byte cb_FirBattle;                   //是否已操作
    public byte cb_Playernum;
}
#endregion
