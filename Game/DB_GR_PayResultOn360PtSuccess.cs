/*
 * Matches DB_GR_PayResultOn360Pt field for field, so the same 116 bytes decode into either struct.
 */
using System.Runtime.InteropServices;
#region DB_GR_PayResultOn360PtSuccess
public struct DB_GR_PayResultOn360PtSuccess
{
    //登陆ID
    public uint dwUserId;
    //360账号
    public uint dwLoginAccount;
    // 订单状态（0-成功 1-失败）
    public uint dwPayStatus;
    // 获取元宝数量
    public uint dwGoldsCount;
    // 订单编号
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
    public byte[] szOrderId;
}
#endregion
