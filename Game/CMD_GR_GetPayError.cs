/*
 * Holds one unsigned 32-bit error code, marshalled sequentially as four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_GetPayError
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
struct CMD_GR_GetPayError
{
    public uint dwErrorCode;

    
}
#endregion
