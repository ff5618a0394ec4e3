/// <summary>
/// 战斗工厂
/// </summary>
public class GameFightFactory
{
    public enum MATCHINES_ID
    {
        //EffectsMgr的完成消息发给战斗工厂(2006)
        EFFECTS = (int)global::MATCHINES_ID.FIGHT_FACTORY,
    }
}
