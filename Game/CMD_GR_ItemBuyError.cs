/// <summary>
/// Holds one unsigned error code under the default sequential struct layout.
/// </summary>
public struct CMD_GR_ItemBuyError
{
    public uint dwErrorCode;
}
