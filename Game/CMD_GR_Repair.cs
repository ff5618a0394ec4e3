/*
 * Pairs an equipment id with a bag index; padding rounds it to eight bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_Repair
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_Repair
{
    public uint dwEquipId;
    public byte cbBagIndex;
}
#endregion
