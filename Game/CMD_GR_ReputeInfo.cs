/*
 * Holds fourteen 16-bit repute values as one 28-byte inline array.
 */
using System;
using System.Runtime.InteropServices;
#region 声望成绩
public struct CMD_GR_ReputeInfo
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
    public UInt16[] reputeSave;
}
#endregion
