/// <summary>
/// 实体类型：ENTITY_CLIENT_NETWORK是网络实体1001，Entity_Client是发给服务器的消息2000
/// </summary>
public enum EntityType
{
    /// <summary>
    /// 1001 is the receiver and 2000 the message number, as FoodBuy.CmdToServer sends them to the
    /// server.
    /// </summary>
    ENTITY_CLIENT_NETWORK = 1001,
    Entity_Client = 2000,
    //以下实体（服务器主命令）源码里没有它们的值，取没有用过的ID
    ENTITY_REPLENISH = 112,
    ENTITY_CHANGEEQUIP = 404,
    ENTITY_GIFT = 407,
}
