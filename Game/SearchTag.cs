/// <summary>
/// 发给RandomSend（245）和TongYong（244）的消息
/// </summary>
public class SearchTag
{
    /// <summary>
    /// 20 and 21 are literals, while LS_ZhengZhanCD follows SUB_GR_BATTLE and changes with it.
    /// </summary>
    public enum MT
    {
        LS_RecvMaininfo = 20,
        LS_DestroyView = 21,
        //ZhengZhan_Global把征战冷却115转发给244
        LS_ZhengZhanCD = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_COOLDOWN,
    }
}
