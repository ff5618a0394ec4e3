using UnityEngine;
using System.Runtime.InteropServices;



//聊天类型
public enum talkMsgType
{
    /// <summary>
    /// Values count from 0 in declaration order, so inserting an entry renumbers the later ones.
    /// </summary>
    _AllMessage, //综合类型 = 0
    _ShiJieMessage, //世界信息
    _GuoJiaMessage, //国家信息
    _DiQuMessage, //地区信息
    _LianMengMessage, //联盟信息
    _SiLiaoMessage, //私聊信息
};

public enum taskRemindType
{
	/// <summary>
	/// Value 0; entries are numbered by position, so keep the order stable.
	/// </summary>
	taskCreateNameAndSelectOcc,
	taskFuBen,		  //副本任务
	taskLevelUp,	  //升级任务
	taskSkill,		  //技能任务
	taskEquip,		  //装备强化
	taskMainBuild,	  //主殿任务建造
	taskGuoKuBuild,	  //御库建造
	taskBanQian,      //搬迁提示
	taskGuoJia,       //国策建造
	taskBaoShi,       //宝石镶嵌
	taskMainShop,	  //商店购物
	taskAttEnemy,	  //征讨副本
}

/// <summary>
/// The string and bool fields make this a managed record, not a fixed wire layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct talkItem
{
    public int talkUserType;//说话用户状态
    public int talkMessgeType;//聊天类型 世界 国家等
    public string MessageData;
    public CMD_GR_UserChat cmd_gr_userchat;
    public CMD_GR_Wisper cmd_gr_wisper;
    public bool IsWisper;
};

public struct taskStateCache
{
	public int Id;//副本id
	public bool IsWin;//完成状态
}
