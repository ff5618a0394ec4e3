/*
 * Holds two unsigned 32-bit values and a count byte, padded to twelve bytes.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RevenueSave
{
    public uint dwForceRevenueCnt;
    public uint dwColdDownSecond;
    public byte cbRevenueCnt;
}
