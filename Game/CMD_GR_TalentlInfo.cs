/*
 * Carries one talent id byte; a lone byte field marshals to one byte.
 */
using System.Runtime.InteropServices;
#region CMD_GR_TalentlInfo
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_TalentlInfo
{
    public byte cbTalentId;
}
#endregion
