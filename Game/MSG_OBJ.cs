/// <summary>
/// 发送到服务器：消息2000
/// </summary>
public enum MSG_OBJ
{
    ENTITY_DEFAULT = 2000,
}
