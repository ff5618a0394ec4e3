/*
 * Three unsigned 32-bit war values and a 16-bit chart field, padded to 16 bytes.
 */
using System;
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_Warinfo
{
    public uint dw_WarId;
    public uint dw_WarTime;
    public uint dw_WarResult;
    public UInt16 w_WarChart;
}
