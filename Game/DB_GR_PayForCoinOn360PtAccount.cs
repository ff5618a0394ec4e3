/*
 * Carries one unsigned 32-bit user id under default sequential layout.
 */
#region DB_GR_PayForCoinOn360PtAccount
public struct DB_GR_PayForCoinOn360PtAccount
{
    public uint dwUserId;
}
#endregion
