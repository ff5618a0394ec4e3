/*
 * Pack 1 places fubenCount at offset 1, right after the one-byte guankaId.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct DaToXiao
{
    //卷轴对应副本或关卡ID
    public byte guankaId;
    //完成次数
    public int fubenCount;
    //星级
    public byte[] fubenXingji;
}
