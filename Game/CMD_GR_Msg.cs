/*
 * Carries only a 32-bit message type, four bytes in sequential layout.
 */
using System;
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_Msg
{
    public UInt32 dwType;

}
