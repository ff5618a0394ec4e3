/*
 * Gives an equipment id, its bag index and a hole index; padding rounds it to eight bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_RequestInlay
//宝石镶嵌结构体
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RequestInlay
{
    public uint dwEquipId;      //装备ID
    public byte cbBagIndex;
    public byte cbHoleIndex;    //孔位置
}
#endregion
