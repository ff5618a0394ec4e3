/// <summary>
/// Idle state for PsvSkillMgr that adds no behaviour of its own: Enter, Execute, Exit and OnMessage
/// only forward to State's base versions. Instance() creates the object on its first call, and
/// later calls return that same shared object.
/// </summary>
public class PsvSkillMgr_Idle : State<PsvSkillMgr>
{
    private static PsvSkillMgr_Idle m_instance;
    public PsvSkillMgr_Idle()
    {
    }
    public static PsvSkillMgr_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new PsvSkillMgr_Idle();
        }
        return m_instance;
    }
    public override void Enter(PsvSkillMgr entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(PsvSkillMgr entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(PsvSkillMgr entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(PsvSkillMgr entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
