/// <summary>
/// 连上服务器后请求背包数据，发完回到空闲
/// </summary>
public class ItemSave_Send : State<ItemSave>
{
    private static ItemSave_Send m_instance;

    public static ItemSave_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ItemSave_Send();
        }
        return m_instance;
    }

    public override void Execute(ItemSave entityType)
    {
        // This is checked on every Execute: while the session is not connected, nothing is sent
        // and the state does not change.
        if (SessionPool.GetClientState(GameDatas.sGameState) == SessionPool.STATE_CONNECTED)
        {
            entityType.CmdToServer((int)SUB_GR_ITEMSAVE.SUB_GR_ITEMSAVE);
            // Changing to idle right after the request keeps later Execute calls from sending it
            // again.
            entityType.GetFSM().ChangeState(ItemSave_Idle.Instance());
        }
        base.Execute(entityType);
    }
}
