/*
 * Carries one unsigned 32-bit food count, four bytes in sequential layout.
 */
using System.Runtime.InteropServices;
#region CMD_GR_RequestConvm
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RequestConvm
{
    public uint dwFoodCount;
}
#endregion
