/*
 * Holds one unsigned 32-bit error ID, marshalled sequentially as four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_InlayError
//宝石镶嵌错误结构体
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_InlayError
{
    public uint dwErrorID;
}
#endregion
