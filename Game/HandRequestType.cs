/// <summary>
/// 创建队伍（CreateDuWu）经主命令230发出的子命令（SUB_GR_BATTLE）
/// </summary>
public enum HandRequestType
{
    //刷新队伍列表：与DuiWuInfo_Global带小关卡ID的13相同
    _SecondFormation_Req = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_GETTABLELIST,
    //创建、加入队伍，源码里没有它们的值，取表里的创建/加入战斗桌子
    _GR_UserSit_Req = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_CREATE,
    /// <summary>
    /// Both values come from SUB_GR_BATTLE, so renumbering that table changes these requests with
    /// no edit here.
    /// </summary>
    _UserSitdowm_Req = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_ADD,
}
