/*
 * Holds one unsigned 32-bit error code, marshalled sequentially as four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_ItemSellError
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ItemSellError
{
    public uint dwErrorCode;
}
#endregion
