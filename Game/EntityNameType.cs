/// <summary>
/// 战斗界面的实体ID
/// </summary>
public enum EntityNameType
{
    //ZhengZhan_Global发239/12(副本ID)给View_Fight
    StaticEntity_View_Fight = 239,
    //快速退出发给战斗工厂
    StaticEntity_View_ZhounMoMgr = (int)MATCHINES_ID.FIGHT_FACTORY,
}
