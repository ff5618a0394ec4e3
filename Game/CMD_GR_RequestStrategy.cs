/*
 * Carries exactly three tactic bytes inline, the count CMD_GR_LogonSuccess also uses for tactics.
 */
using System.Runtime.InteropServices;
#region 战术变化
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RequestStrategy
{
    //战术
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] cbTactics;
}
#endregion
