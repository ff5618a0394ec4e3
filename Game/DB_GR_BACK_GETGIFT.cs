/*
 * Carries one type byte under default sequential layout, so it is one byte.
 */
#region DB_GR_BACK_GETGIFT
public struct DB_GR_BACK_GETGIFT
{
    public byte cbType;
}
#endregion
