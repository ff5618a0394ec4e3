/*
 * Carries one unsigned 32-bit talent id, four bytes in sequential layout.
 */
using System.Runtime.InteropServices;
#region CMD_GR_TalentlLearn
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_TalentlLearn
{
    public uint dwTalentlID;
}
#endregion
