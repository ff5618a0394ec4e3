/*
 * Four unsigned values, including HP maximum and fill, then a level-up byte; marshals to 20 bytes.
 */
using System.Runtime.InteropServices;
#region 历练成功
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_TrainingSuccess
{
    public uint dwChangeFullSecond;
    public uint dwLevaeExps;
    public uint dwMaxHp;
    public uint dwFillHp;
    public byte cbLevelUp;
}
#endregion
