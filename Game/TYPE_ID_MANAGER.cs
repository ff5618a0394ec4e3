/// <summary>
/// 装备表DT_EqpmntInf的Type：0到6是装备部位，7是道具（DiaoLuoPanelControl、JinGongLue_Global）
/// </summary>
public enum TYPE_ID_MANAGER
{
    ITEM = 7,
}
