/// <summary>
/// 发送到服务器：网络实体1001
/// </summary>
public enum MSG_NETTY
{
    IS_MSG_DEFAULT = 1001,
}
