/*
 * Carries one unsigned 32-bit repute id, four bytes in sequential layout.
 */
using System.Runtime.InteropServices;
#region 
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_ReputeType
{
    public uint dwReputeId;
}
#endregion
