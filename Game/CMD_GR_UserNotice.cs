/*
 * Holds a fixed 128-byte title and a 1600-byte content block, 1728 bytes inline in total.
 */
using System.Runtime.InteropServices;
#region CMD_GR_UserNotice
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_UserNotice
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] cbTitle;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1600)]
    public byte[] cbContent;
};
#endregion
