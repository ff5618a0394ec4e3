/// <summary>
/// 领取活动礼包奖励返回
/// </summary>
public struct DB_GR_GetActGiftBack
{
    /// <summary>
    /// Seven consecutive 32-bit amounts with no padding between them, 28 bytes in total.
    /// </summary>
    public uint Gold;
    public uint Silvers;
    public uint Foods;
    public uint MigicPoints;
    public uint EnergyPoints;
    public uint StaminaPoints;
    public uint GloryPoints;
}
