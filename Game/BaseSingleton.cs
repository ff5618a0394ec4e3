/// <summary>
/// 被动技能完成消息的接收实体
/// </summary>
public class BaseSingleton
{
    public enum MyType
    {
        //战斗工厂(2006)，与BufferMgr_Ing发2006/503相同
        PSVM_TYPE = (int)MATCHINES_ID.FIGHT_FACTORY,
    }
}
