/// <summary>
/// 修炼、声望、官职晋升刷新的用户资源，UPDATAVIEWTYPE的别名
/// </summary>
public enum PERSON_DATA
{
    /// <summary>
    /// HP carries the food value, so it equals PlayerResType.eResTypeMaterial and
    /// REFURBISHUSER.FOOD.
    /// </summary>
    HP = (int)UPDATAVIEWTYPE.food,               //Training_State：补满的生命加在粮草上（生命由粮草算出）
    ENERGY = (int)UPDATAVIEWTYPE.energy,         //"花费N能量"
    EXP = (int)UPDATAVIEWTYPE.exp,
    HONOR = (int)UPDATAVIEWTYPE.honor,
    SIL = (int)UPDATAVIEWTYPE.silver,
    GOVERNMENT = (int)UPDATAVIEWTYPE.govlevel,   //GovernmentUp_State设置新的官职等级
}
