/*
 * Pairs a 16-bit activity type with a 32-bit count; two padding bytes separate them.
 */
using System;
using System.Runtime.InteropServices;
#region DB_GR_ActivitySuccess
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct DB_GR_ActivitySuccess
{
    //活动类型
    public UInt16 wResType;
    //活动类型数量
    public uint wResCnt;
}
#endregion
