/// <summary>
/// 背囊空间的服务器回复（SUB_GR_BAGSPACE）
/// </summary>
public enum Msg_Type
{
    /// <summary>
    /// Both members mirror SUB_GR_BAGSPACE, so a received subcommand casts straight to them.
    /// </summary>
    Sucess = (int)SUB_GR_BAGSPACE.SUB_GR_BAGSPACE_SUCCESS,
    Error = (int)SUB_GR_BAGSPACE.SUB_GR_BAGSPACE_FAILD,
}
