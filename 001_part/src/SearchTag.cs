/// <summary>
/// 发给RandomSend（245）的消息
/// </summary>
public class SearchTag
{
    public enum MT
    {
        LS_RecvMaininfo = 20,
        LS_DestroyView = 21,
    }
}
