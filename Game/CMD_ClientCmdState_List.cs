/// <summary>
/// 队伍信息（DuiWuInfo）经主命令230发出的子命令（SUB_GR_BATTLE）
/// </summary>
public enum CMD_ClientCmdState_List
{
    //开战：与KanZhanListener的字面量9相同
    KaiZhan = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_TEAM,
    //离开、踢人：回复107、105由DuiWuInfo_Global处理
    LiKai = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_LEAVE,
    /// <summary>
    /// The value is taken from SUB_GR_BATTLE, so it stays in step with the battle server's
    /// subcommand table.
    /// </summary>
    KickOut = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_KICKING,
}
