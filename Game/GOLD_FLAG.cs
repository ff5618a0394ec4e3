/// <summary>
/// 扣金币时的资源类型：增加建筑队列、强征都花费金币（AppendBuildSock, Revenue.2）
/// </summary>
public enum GOLD_FLAG
{
    GOLD_MORE_MINUS = (int)UPDATAVIEWTYPE.gold,
}
