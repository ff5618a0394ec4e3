/*
 * Carries one unsigned 32-bit user id, four bytes in sequential layout.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
struct CMD_GR_RequestGift
{
    public uint dwUserId;
}
