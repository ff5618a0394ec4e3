/// <summary>
/// 空闲状态，回复由全局状态处理
/// </summary>
public class ItemSave_Idle : State<ItemSave>
{
    private static ItemSave_Idle m_instance;

    /// <summary>
    /// Returns one shared instance, made on the first call; this state overrides no handlers.
    /// </summary>
    public static ItemSave_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ItemSave_Idle();
        }
        return m_instance;
    }
}
