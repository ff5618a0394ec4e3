/*
 * Records a player id, a 32-byte name and a year-month-day date, 40 bytes in total.
 */
using System;
using System.Runtime.InteropServices;
public struct DB_GR_BACK_StrategyRT_MSG
{
    //玩家
    public UInt32 dwPid;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szPlayerName;

    //时间
    public UInt16 wyear;
    public byte cbmonth;
    public byte cbday;
}
