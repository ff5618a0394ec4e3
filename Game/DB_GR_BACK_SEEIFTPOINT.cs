/*
 * Holds a byte flag, a point count, a 1024-byte gift name and nine type-amount pairs, 1104 bytes
 * in total.
 */
using System.Runtime.InteropServices;
#region DB_GR_BACK_SEEIFTPOINT
public struct DB_GR_BACK_SEEIFTPOINT
{
    public byte cbDouble;
    public uint dwPointNum;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
    public byte[] GiftName;
    /// <summary>
    /// Each type byte gets three padding bytes before its Num, so every pair spans eight bytes.
    /// </summary>
    public byte type1;
    public uint Num1;
    public byte type2;
    public uint Num2;
    public byte type3;
    public uint Num3;
    public byte type4;
    public uint Num4;
    public byte type5;
    public uint Num5;
    public byte type6;
    public uint Num6;
    public byte type7;
    public uint Num7;
    public byte type8;
    public uint Num8;
    public byte type9;
    public uint Num9;
}
#endregion
