/*
 * Reports one unsigned cost; the struct is serializable and packed sequentially in four bytes.
 */
using System;
using System.Runtime.InteropServices;
#region message struct
//物品修理返回结果
[Serializable()]
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_RepairResult
{
    public UInt32 dwCost;
}
#endregion
