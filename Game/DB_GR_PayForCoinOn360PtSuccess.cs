/*
 * Carries a user id, an account number and a 100-byte access token block, 108 bytes in sequence.
 */
using System.Runtime.InteropServices;
#region DB_GR_PayForCoinOn360PtSuccess
public struct DB_GR_PayForCoinOn360PtSuccess
{
    //登陆ID
    public uint dwUserId;
    //360账号
    public uint dwLoginAccount;
    //access_token
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
    public byte[] szAccessToken;
}
#endregion
