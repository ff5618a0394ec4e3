/// <summary>
/// 状态基类。每个状态类都是单例，由同类的所有实体共享，所以状态里不存放实体的数据
/// </summary>
public class State<T>
{
    //进入状态
    public virtual void Enter(T entityType)
    {
    }
    //状态每帧执行
    public virtual void Execute(T entityType)
    {
    }
    //离开状态
    public virtual void Exit(T entityType)
    {
    }
    /// <summary>
    /// Returns true when the state handled the telegram; the base state handles nothing.
    /// </summary>
    public virtual bool OnMessage(T entityType, Telegram telegram)
    {
        return false;
    }
}
