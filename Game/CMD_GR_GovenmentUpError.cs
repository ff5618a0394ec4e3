/*
 * Holds one unsigned 32-bit error code, laid out sequentially in four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_GovenmentUpError
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_GovenmentUpError
{
    public uint dwErrorCode;
}
#endregion
