/*
 * Carries one unsigned 32-bit item position, four bytes in sequential layout.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ReputeSuccess
{
    public uint dwItemPos;
}
