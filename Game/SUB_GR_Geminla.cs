/// <summary>
/// 镶嵌的请求子命令（SUB_GR_REQUEST_INLAY）
/// </summary>
public enum SUB_GR_Geminla
{
    /// <summary>
    /// This is the plain inlay request, equal to the base SUB_GR_REQUEST_INLAY subcommand.
    /// </summary>
    C_geminla_inlay_req = (int)SUB_GR_REQUEST_INLAY.SUB_GR_REQUEST_INLAY,
    //必中强化，回复107
    C_geminla_mustin_req = (int)SUB_GR_REQUEST_INLAY.SUB_GR_REQUEST_INLAY_ADD2,
}
