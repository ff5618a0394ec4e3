/// <summary>
/// 战斗回放：发给角色实体（2000、2001）和BUFFER实体的消息，以及角色完成后回给战斗工厂的消息。
/// 角色消息是FightFactoryMgr.ToNext按技能表发出的数字，按ToNext注释对应
/// </summary>
public class EMSGTYPE
{
    /// <summary>
    /// These numbers match what FightFactoryMgr.ToNext sends for each skill-table action, so
    /// changing one breaks that action's mapping to the actor.
    /// </summary>
    public const int ACTORS_IDLE = 1;               //wait
    public const int ACTORS_FIGHT_FINISH = 2;       //peace
    public const int ACTORS_MOVE_START = 3;         //第一次move
    public const int ACTORS_MOVE_TO_TARGET = 4;     //第二次move
    public const int ACTORS_BEING_ATTACK = 5;       //hit
    public const int ACTORS_MOVE_TO_SELF = 6;       //back
    public const int ACTORS_ATTACK = 7;             //attack
    public const int ACTORS_DISAPPEAR = 8;          //dead
    /// <summary>
    /// It jumps from 8 to 26 because it follows ToNext's number for cast, not a sequence;
    /// ACTORS_APPEAR takes 27 after it.
    /// </summary>
    public const int ACTORS_RELEASE_MAGIC = 26;     //cast
    //源码里没有对应，取ToNext的cure
    public const int ACTORS_APPEAR = 27;

    //ActorsMgr完成一步，回给战斗工厂(2006)
    public const int FIGHT_FACTORY_NEXT = Msg.MSG_FIGHTACTORRECEIVED;

    //BufferMgr只处理这一个消息，取一个值
    public const int BUFFER_CHANGE_FAZHAO = 1;
}
