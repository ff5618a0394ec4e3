/*
 * Carries one unsigned 32-bit item id, laid out sequentially in four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_ItemBuy
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ItemBuy
{
    public uint dwItemId;
}
#endregion
