/// <summary>
/// 任务奖励刷新的用户资源，UPDATAVIEWTYPE的别名（TaskInfo_Global按奖励文字选择）
/// </summary>
public enum PlayerResType
{
    eResTypeMoney = (int)UPDATAVIEWTYPE.silver,      //"银币"
    eResTypeMaterial = (int)UPDATAVIEWTYPE.food,     //"粮草"
    eResTypeMagic = (int)UPDATAVIEWTYPE.magic,
    /// <summary>
    /// The names cross over: eResTypePower maps to energy and eResTypeEnergy maps to vigor,
    /// matching the reward texts rather than the member names.
    /// </summary>
    eResTypePower = (int)UPDATAVIEWTYPE.energy,      //"能量"
    eResTypeEnergy = (int)UPDATAVIEWTYPE.vigor,      //"精力"
    eResTypeHonor = (int)UPDATAVIEWTYPE.honor,
    eResTypeExp = (int)UPDATAVIEWTYPE.exp,
}
