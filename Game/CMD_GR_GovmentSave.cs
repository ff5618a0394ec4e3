/*
 * Carries one level byte; a lone byte field marshals to one byte.
 */
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_GovmentSave
{
    public byte cbGovLevel;
}
