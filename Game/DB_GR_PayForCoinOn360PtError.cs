/*
 * Wraps one unsigned 32-bit error code under default sequential layout.
 */
#region DB_GR_PayForCoinOn360PtError
public struct DB_GR_PayForCoinOn360PtError
{
    // 仅用于错误提示
    public uint dwErrorCode;
}
#endregion
