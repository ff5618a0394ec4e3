/// <summary>
/// 修理装备（RepairEquip）的确认框，同Geminla的确认框 {55}
/// </summary>
public enum DIE_JIA_PANEL
{
    SALE = (int)ViewType.CommonDialogue,
}
