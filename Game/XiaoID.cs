/*
 * One 4-byte int, the small stage's ID, in a sequential struct.
 */
using System.Runtime.InteropServices;

//小关卡ID
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct XiaoID
{
    public int xiaoId;
}
