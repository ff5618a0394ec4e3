/// <summary>
/// 消息附加数据的包装
/// </summary>
public class BehaviourObj<T>
{
    public T Bev;

    public BehaviourObj(T bev)
    {
        Bev = bev;
    }
}
