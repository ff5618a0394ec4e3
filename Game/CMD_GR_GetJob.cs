/*
 * Carries one unsigned 32-bit job id in a sequential, four-byte-packed layout.
 */
using System.Runtime.InteropServices;
#region CMD_GR_GetJob
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_GetJob
{
    public uint dwJobId;
}
#endregion
