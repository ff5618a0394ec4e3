/*
 * Carries one item-position byte; with no wider field it marshals to one byte.
 */
using System.Runtime.InteropServices;
#region CMD_GR_ItemSell
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ItemSell
{
    public byte cbItemPos;    
}
#endregion
