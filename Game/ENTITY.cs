/// <summary>
/// 实体ID
/// </summary>
public enum ENTITY
{
    //修炼(ArenaSave)，源码里没有它的值，取没有用过的ID
    ArenaSave = 401,
    //网络实体
    CONNECT = 1001,
}
