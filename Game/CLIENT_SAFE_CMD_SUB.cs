/// <summary>
/// 国库(RevenueSave)的实体ID（服务器主命令）
/// </summary>
public class CLIENT_SAFE_CMD_SUB
{
    public enum CMD
    {
        //源码里没有它的值，取没有用过的ID
        DL_ACCOUNT_QUERY_ACCBANK_RESPONSE = 410,
    }
}
