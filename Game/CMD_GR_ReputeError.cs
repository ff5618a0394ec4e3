/*
 * Pairs a 16-bit repute id with a 16-bit error code, four bytes total.
 */
using System;
using System.Runtime.InteropServices;
#region
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ReputeError
{
    public UInt16 wReputeId;
    public UInt16 wErrorCode;
}

#endregion
