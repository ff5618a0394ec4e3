/*
 * Holds one signed 32-bit error code, so negative codes are representable.
 */
using System;
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_TaskInfoE
{
    public Int32 lErrorCode;
}
