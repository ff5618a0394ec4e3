/// <summary>
/// 清除CD的实体ID（服务器主命令）
/// </summary>
public class Server_Client_BinkData
{
    public enum NetSendPkg
    {
        //源码里没有它的值，取没有用过的ID
        Send_CleanCdToServer = 405,
    }
}
