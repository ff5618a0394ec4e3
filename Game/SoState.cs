/// <summary>
/// 会话：服务器地址和端口。会话池以这个对象区分会话
/// </summary>
public class SoState
{
    public string ipaddress;
    public int port;
    /// <summary>
    /// When true, a failed or timed-out session is reported to entity 1002.
    /// </summary>
    public bool throwException = true;
}
