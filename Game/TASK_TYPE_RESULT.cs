/// <summary>
/// Value type of eight public int fields, copied on assignment, each zero by default.
/// </summary>
public struct TASK_TYPE_RESULT
{
    public int FuBenResultId;
    public int JoinShangDian;
    public int UserLevelUp;
    public int SkillLook;
    public int EquipLook;
    public int BanQian;
    public int EquipLevelUp;
    public int AttackEnemy;
}
