/// <summary>
/// Wraps one unsigned 32-bit value, dwNowsmt, under default sequential layout.
/// </summary>
public struct CMD_GR_NOWSMT
{
    public uint dwNowsmt;
}
