/*
 * Carries one item-position byte; a lone byte field marshals to one byte.
 */
using System.Runtime.InteropServices;
#region CMD_GR_ItemBuySuccess
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ItemBuySuccess
{
    public byte cbItemPos;
}
#endregion
