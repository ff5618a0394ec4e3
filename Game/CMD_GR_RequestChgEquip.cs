/*
 * Names source and destination equipment by id and index; padding after each index byte makes it
 * 16 bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_RequestChgEquip
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RequestChgEquip
{
    public uint dwSrcEquipId;
    public byte cbSrcIndex;
    public uint dwDesEquipId;
    public byte cbDesIndex;
}
#endregion
