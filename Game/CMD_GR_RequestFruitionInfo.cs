/*
 * Carries one unsigned 32-bit user id, four bytes in sequential layout.
 */
using System.Runtime.InteropServices;
#region 领取成就奖励信息
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RequestFruitionInfo
{
    public uint dwUserId;
}
#endregion
