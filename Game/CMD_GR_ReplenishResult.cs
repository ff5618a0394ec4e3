/*
 * Reports a cost and a gain as two consecutive unsigned 32-bit values.
 */
using System.Runtime.InteropServices;
#region CMD_GR_ReplenishResult
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ReplenishResult
{
    public uint dwCost;
    public uint dwGain;
}
#endregion
