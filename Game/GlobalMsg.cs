/// <summary>
/// 发送到服务器：网络实体1001
/// </summary>
public enum GlobalMsg
{
    CLIENT_SENDPAK = 1001,
}
