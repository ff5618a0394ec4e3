/*
 * Carries a skill id with source and target position bytes, padded to eight bytes.
 */
using System.Runtime.InteropServices;
#region CMD_GR_SkillChange
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_SkillChange
{
    public uint dwSkillID;
    public byte cbSrcPos;   //原技能位置
    public byte dwPosition; //目标技能位置
}
#endregion
