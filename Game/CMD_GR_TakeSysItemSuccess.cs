/*
 * Carries one destination-position byte; a lone byte field marshals to one byte.
 */
using System.Runtime.InteropServices;
#region CMD_GR_TakeSysItemSuccess
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_TakeSysItemSuccess
{
    public byte cbDstPos;
}
#endregion
