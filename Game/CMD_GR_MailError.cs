/*
 * Holds one unsigned 32-bit error ID, laid out sequentially in four bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_MailError
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_MailError
{
    public uint lErrorID;
}
#endregion
