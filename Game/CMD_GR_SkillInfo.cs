/*
 * Two bodies: one embeds a single tagSkill by value, the other lists five equipped skill ids as 20
 * inline bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_SkillInfo
{
    // 技能信息
    public tagSkill skillSave;

}


[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_SkillInfoEnd
{
    //已装备的技能
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] equipSkill;
}
