/*
 * Pairs a user id with a fixed 32-byte name and an occid byte, padded to 40 bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_UserNames
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_UserNames
{
    public uint dwUserID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szName;
    public byte occid;
}
#endregion
