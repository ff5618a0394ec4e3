/// <summary>
/// 镶嵌的请求子命令（SUB_GR_REQUEST_INLAY）
/// </summary>
public enum SUB_C
{
    /// <summary>
    /// The global:: prefix reaches the enum type, not this same-named member.
    /// </summary>
    SUB_GR_REQUEST_INLAY = (int)global::SUB_GR_REQUEST_INLAY.SUB_GR_REQUEST_INLAY,
}
