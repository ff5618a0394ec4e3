/*
 * Logon body of a version, a user id and a fixed 68-byte password block stored inline.
 */
using System;
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_LogonByUserID
{
    public UInt32 dwPlazaVersion;
    public UInt32 dwUserID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)]
    public byte[] szPassWord;
}
