/// <summary>
/// 攻略和进攻经主命令230发出的子命令（SUB_GR_BATTLE）
/// </summary>
public class CmdId
{
    //看战报：与GeRenSai.cs带战报ID的19相同
    public const int Zero_StrategyRT_CMD = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_READBATTLE;
    //组队的队伍列表：与DuiWuInfo_Global带小关卡ID的13相同
    public const int Twelve_TeamCBID_CMD = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_GETTABLELIST;
    //单人进攻小关卡，源码里没有它的值，取表里的个人模式
    public const int Eight_XiaoGuanKaWarReq_CMD = (int)SUB_GR_BATTLE.SUB_GR_BATTLE_PERSONAL;
    //攻略列表（回复138），源码里没有它的值，取表里的兵略室协议
    public const int Six_XiaoGuanKaStrategyReq1_CMD = (int)SUB_GR_BATTLE.SUB_GR_BATTEL_STRATEGY;
}
