/*
 * Holds one unsigned 32-bit error ID, marshalled sequentially as four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_NoticeError
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
struct CMD_GR_NoticeError
{
    public uint dwErrorID;
}
#endregion
