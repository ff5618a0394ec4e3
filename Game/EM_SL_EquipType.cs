/// <summary>
/// 装备类型（DT_EqpmntInf.Type）。0..6是装备位（UpdateEquipAttribute），CLOTH取它们之外的值
/// </summary>
public enum EM_SL_EquipType
{
    CLOTH = 7,
}
