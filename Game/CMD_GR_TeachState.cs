/*
 * Holds three 16-bit values, the same trio found in CMD_GR_LogonSuccess.
 */
#region CMD_GR_TeachState
public struct CMD_GR_TeachState
{
    public ushort Isfinish;
    public ushort State;
    public ushort TCHnum1;
}
#endregion
