/*
 * Carries a skill id and a level as two unsigned 32-bit values.
 */
using System.Runtime.InteropServices;
#region CMD_GR_SkillLearn
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_SkillLearn
{
    public uint dwSkillID;
    public uint dwLevel;
}
#endregion
