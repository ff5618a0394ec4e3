/*
 * Defines the client's shared constants as enums and three structs. The enums cover UI callback
 * and music states, skill and formation slots, faction and repute IDs, simulation actor and
 * machine IDs, and the sub-command codes for each server protocol area. In most protocol enums,
 * requests are small numbers and replies start at 100. The three structs use sequential layout so
 * their marshaled bytes follow field order under a fixed packing. The using directive provides
 * StructLayout and MarshalAs for them.
 */
using System.Runtime.InteropServices;

//聊天类型
public enum SEND_MESSAGE_TYPE
{
	NORMAL = 0,			// 普通聊天
	WISPER = 1,			// 私聊
};

//界面切换定时回调状态
public enum STATE_END
{
	/// <summary>
	/// The values run consecutively from 500 to 504. They stay clear of MUSIC_STATE's 100–400 and
	/// of the 40 and 60 used by SKILLSMGR_MESSAGE and PSVSKILLSMGR_MESSAGE.
	/// </summary>
	ACTOR_ACTION_END = 500, 
  	SKILLS_ACTION_END = 501, 
  	EFFECTS_ACTION_END = 502, 
  	OTHER_ACTION_END = 503, 
	SIMULATE_ACTION_END = 504, 
}

//音乐特效状态
public enum MUSIC_STATE
{
	/// <summary>
	/// Each state is 100 apart, so an int holding any of these values, or a STATE_END value, names
	/// exactly one member across both enums.
	/// </summary>
	OPEN = 100,
	CLOSE = 200,
	OPENEFFECT = 300,
	CLOSEEFFECT = 400,
}

//设置界面操作类型
public enum SETTING_TYPE
{
	QUITGAME = 0,		//退出游戏
	BACKLOGIN = 1,		//返回登录
}

/// <summary>
/// Values 0–3 can serve directly as zero-based indices, so FOUR reads index 3 of a four-entry
/// table.
/// </summary>
public enum SKILL_SLOT_POS
{
	// 战斗使用的4个技能位置ID, 以数据表的位置决定的
	ONE = 0,
	TWO = 1,
	THREE = 2,
	FOUR = 3,
}

/// <summary>
/// Five formation slots take values 0 to 4, one more than the four skill slots in SKILL_SLOT_POS.
/// </summary>
public enum SKILL_POSITION
{
	// 战斗使用的5个阵法位置ID, 以数据表的位置决定的
	POSITION_ZERO = 0,
	POSITION_ONE = 1,
	POSITION_TWO = 2,
	POSITION_THREE = 3,
	POSITION_FOUR = 4,
}

/******************* 游戏系统配置信息  *********************/
public enum REPUTE_T
 {
		/// <summary>
		/// The first three members get the implicit values 0, 1 and 2. The rest are explicit, and
		/// source order is not numeric order.
		/// </summary>
		WEI_GUO,	// 魏国
		SHU_GUO,	// 蜀国
		WU_GUO,		// 吴国
		/// <summary>
		/// Enum.GetValues returns members sorted by value, not source order: 0, 1, 2, then
		/// HUANG_ZU_SHOU_WEI (3), XI_YU (4), XIAN_DAO_CHOU_QIN (5), YIN_BI_JU_SHIXI_YU (6).
		/// </summary>
		YIN_BI_JU_SHIXI_YU = 6,//录事局
		
		XIAN_DAO_CHOU_QIN = 5,//贤道筹秦
		HUANG_ZU_SHOU_WEI = 3,//皇族首位
		
		XI_YU = 4,		// 西域
 };



/// <summary>
/// Values run 1 to 13 with no 0 member. A zero-initialized field of this type therefore holds a
/// value with no name, and Enum.IsDefined returns false for it.
/// </summary>
public enum OPEN_BUILDING_FOR_TASK
{
	CHENGZHIYUAN = 1,	//成长院

	JUSESHENGJI = 2,	//角色升级
	JINENG = 3,		//技能
	ZHANGBAO = 4,		//账簿
	ZHUANGBEI = 5,		//装备
	TUANZHANERZEI = 6,	//战场
	
	
	GUANDI_TEN = 7,	//官邸十级
	GUOKU_TEN = 8,	//国库十级
	BANQIAN = 9,	//搬迁
	ZHANGJIAO = 10,	//涨价
	GUANDI_FIVETEN = 11,	//官邸十五级
	
	SHANGDIAN = 12, //杂货铺

	BAOSHI = 13,	//宝石铺面
};

public enum OPTION_FLAG_STATE
{
	HIT_ACTIVE = 0,	//商店激活
	HIT_DISABLE = 1,//商店灰化
}
public enum REPUTE_TYPE
{
	/// <summary>
	/// These members mix IDs with quantities. REPUTE_TYPE_ID1 has the same value, 5, as
	/// REPUTE_T.XIAN_DAO_CHOU_QIN. Each member must be cast to int before it can be used in
	/// arithmetic.
	/// </summary>
	REPUTE_TYPE_ID1 = 5,		// 贤道筹秦
	REPUTE_TYPE_ID2 = 6,		// 皇族首位
	REPUTE_ITEM_ID = 7,		// 1000点虎贲令id
	/// <summary>
	/// As int values, three raises give 3 × 100 = 300 points and cost 3 × 10000 = 30000.
	/// </summary>
	REPUTE_UP_STEP = 100,	// 虎贲令每次提升100点
	REPUTE_COST_SLIVER = 10000,// 虎贲令每次提升声望值花费的钱
}



public enum PSVSKILLSMGR_MESSAGE
{
	PALY_PSVSKILL_ANIM = 60,
};
public enum REPAIRE_BTN_TYPE
{
	/// <summary>
	/// No values are given, so ITEM is 0, DOFF is 1 and WEAR is 2. Inserting a member above one
	/// shifts every later value.
	/// </summary>
	ITEM,		//物品
	DOFF,		//脱装备
	WEAR,		//穿装备
};
/*********** 内存用到的枚举类型 *************/

// 服务器返回的登录错误枚举信息
public enum MDM_GP_LOGN_ERR {
	/// <summary>
	/// Codes 4 and 5 have no member. Casting either one to this enum still compiles, but ToString
	/// yields the digits instead of a name.
	/// </summary>
	ERC_GP_LOGON_SUCCESS							=   0,
	ERC_GP_ACCOUNTS_NOT_EXIST						=   1,
	ERC_GP_LONG_NULLITY 							=   2,	//账户长度不够
	ERC_GP_PASSWORD_ERCOR							=   3,	//账户密码错误
	ERC_GP_LOGON_NAMEUSED							=   6,
	
};

public enum SKILLSMGR_MESSAGE
{
	PALY_SKILL_ANIM = 40,
};

// 仿真部分使用的战斗ID
public enum SIMULATEFIGHTMESSAGE
{
	/// <summary>
	/// The six values are consecutive, from FIGHTING at 119 to FIGHT_INIT at 124.
	/// </summary>
	FIGHTING = 119,			// 战斗中...
	ATTACK = 120,			// 攻击方
	BEHIT= 121,				// 受击方
	FIGHT_START = 122,		// 战斗准备开始
	FIGHT_END = 123,		// 战斗结束
	FIGHT_INIT = 124,		// 战斗初始化
};

//创建仿真用的特效信息
public enum SIMULATEACTOR_ID
{
	/// <summary>
	/// The sign selects the side: LEFT members are negative and RIGHT members positive, each
	/// counting outward from 1.
	/// </summary>
	LEFT_1 = -1,
	LEFT_2 = -2,
	RIGHT_1 = 1,
	RIGHT_2 = 2,
	RIGHT_3 = 3,
	RIGHT_4 = 4,
	RIGHT_5 = 5,

	//模拟角色（SimulateActors.myId）
	ACTOR_0 = 1,
	ACTOR_1,
	ACTOR_2,
	ACTOR_3,
	ACTOR_4,
	ACTOR_5,		// 测试怪物1
	ACTOR_6,		// 测试怪物2
};


// 所有Machine的ID枚举
// 是有SqlDatabase来管理的ID分配规则, 最开始的>2000的是系统通用的, 自己创建的从2000开始
public enum MATCHINES_ID
{
	/// <summary>
	/// Values 2000 to 2016 run consecutively in declaration order until the two simulated-caster
	/// groups below.
	/// </summary>
	ACTORS_SELF = 2000,				// 自己
	ACTORS_TARGET = 2001,			// 目标
	SKILLS = 2002,					// 技能
	EFFECTS_ONE = 2003,				// 特效1
	EFFECTS_TWO = 2004,				// 特效2
	EFFECTS_THREE = 2005,			// 特效3
	FIGHT_FACTORY = 2006,			// 斗气
	PSVSKILL = 2007,				// 被动技能
	BUFFER = 2008,					// BUFFER

	//统一仿真
	SIMULATEFIGHT = 2009,
	SIMULATEACTOR = 2010,
	SIMULATESKILL = 2011,
	SIMULATETARGET = 2012,
	SIMULATERESULT = 2013,
	SIMULATEAUDIO = 2014,
	SIMULATEBUTTON = 2015,
	SIMULATEINIT = 2016,

	//模拟施法者（SimulateAT.myId）
	MON_AT_NORTAL = 2012,
	MON_AT_FARMAL,
	MON_AT_PHYSICAL,

	/// <summary>
	/// This group counts 2013, 2014, 2015. It overlaps the MON_AT group by two values and
	/// SIMULATEBUTTON by one.
	/// </summary>
	SE_AT_NORTAL = 2013,
	SE_AT_FARMAL,
	SE_AT_PHYSICAL,
}

// 战斗结果数据
[StructLayout(LayoutKind.Sequential, Pack=4)]
public struct SANDRESULT
{
	/// <summary>
	/// With Pack=4, winner sits at offset 0 and is followed by 3 padding bytes, so popularity
	/// starts at offset 4. The uints then follow at 4-byte steps through emympuse at 28.
	/// </summary>
	public byte		winner;			// 胜负
	public uint		popularity;		// 声望
	public uint		getthing;		// 获得的东西
	public uint		getenergy;		// 获得耐力值
	public uint		hpuse;			// hp消耗
	public uint		mpuse;			// mp消耗
	public uint		emyhpuse;		// 对手HP消耗
	public uint		emympuse;		// 对手MP消耗
	/// <summary>
	/// cbItemPos sits at offset 32 and is padded to 36, where honor starts. Marshal.SizeOf gives 40
	/// bytes in total.
	/// </summary>
	public byte		cbItemPos;		// 物品栏位置
	public uint		honor;			// 获得军功数目	
};

// 主角的各种数据参数,从服务器传来的
[StructLayout(LayoutKind.Sequential, Pack=4)]
public struct PLAYERINFO
{
	/// <summary>
	/// The name occupies offsets 0–31 as a fixed 32-byte block. The array must be allocated with 32
	/// elements before the struct is marshaled into unmanaged memory.
	/// </summary>
	[MarshalAs( UnmanagedType.ByValArray, SizeConst = 32)]
	public byte[]		szPlayerName;	// 角色名字
	public sbyte		sit;			// 站位置
	public byte		userlv;			// 等级
	public byte		usertype;		// 职业
	/// <summary>
	/// sit, userlv and usertype fill offsets 32–34. One padding byte follows, and the five uints of
	/// skillid then take offsets 36–55, which is 20 bytes.
	/// </summary>
	[MarshalAs( UnmanagedType.ByValArray, SizeConst = 5)]
	public uint[]	skillid;		// 技能, 最多有4个技能
	/// <summary>
	/// The remaining six uints run from id at offset 56 to MaxHp at 76, giving a marshaled size of
	/// 80 bytes.
	/// </summary>
	public uint		id;				// 角色ID
	public uint		MP;				// 蓝
	public uint		HP;				// 绿
	public uint		itmlv;			// 套, 每两件相同的装备10倍出伤
	public uint		MaxMp;			
	public uint		MaxHp;
};

[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct PSVSKILL
{
	/// <summary>
	/// Pack=1 removes padding, so passiveid starts at offset 1 right after sit, and the struct
	/// marshals to 5 bytes.
	/// </summary>
	public sbyte		sit;			// 站位置
	public uint			passiveid;		// 被动技能数据库ID
}

//操作类型, 服务器通讯类型
public enum SUB_GP_SERVER_LIST
{
	SUB_GP_LIST_SERVER					= 101,	
	SUB_GP_LIST_FINISH					= 102,  
}

//android平台Game服务服务器通讯宏定义  合并客户端服务器已经完成.
public enum SUB_GP_LOGN
{
	/// <summary>
	/// Requests use 1–4 and replies use 100–102. This enum and SUB_GR_LOGIN share the numbers 1 and
	/// 100–102, so a numeric value is only meaningful together with its enum type.
	/// </summary>
	SUB_GP_LOGON_ACCOUNTS				= 1,	//登录请求
	SUB_GP_REGISTER_ACCOUNTS			= 2,	//注册请求
	SUB_GP_LOGON_ACCOUNTS_On91			= 3,	//91登录
	SUB_GP_LOGON_ACCOUNTS_On360			=4,
	

	SUB_GP_LOGON_SUCCESS				= 100,	//登录成功
	SUB_GP_LOGON_ERROR					= 101,	//登录失败
	SUB_GP_LOGON_FINISH					= 102,	//登录完成
		
};

//android平台Game服务服务器通讯宏定义
public enum SUB_GR_LOGIN
{
	SUB_GR_LOGON_USERID		= 1,		//用户ID登录

	SUB_GR_LOGON_SUCCESS	= 100,		//登录成功
	SUB_GR_LOGON_ERROR		= 101,		//登录失败
	SUB_GR_LOGON_FINISH		= 102,		//登录完成
};

//战斗类型
public enum SUB_GR_BATTLE {	
	/// <summary>
	/// Requests use 1–37 and replies 100 and up, but neither range is fully consecutive. Values
	/// such as 24, 25 and 27 have no member.
	/// </summary>
	SUB_GR_BATTLE_PERSONAL	= 1,		//个人模式
	SUB_GR_BATTLE_CREATE	= 2,		//创建战斗桌子
	SUB_GR_BATTEL_ADD		= 3,		//加入战斗桌子
	SUB_GR_BATTEL_KICKING	= 4,		//踢出战斗桌子
	SUB_GR_BATTEL_LEAVE		= 5,		//离开战斗桌子
	SUB_GR_BATTEL_PVP		= 6,		//点将台相关协议
	SUB_GR_BATTEL_STRATEGY	= 7,		//兵略室相关协议
	SUB_GR_BATTEL_ARENA		= 8,		//竞技场相关协议
	SUB_GR_BATTEL_TEAM		= 9,		//大闹相关协议
	SUB_GR_BATTEL_CHIBIOWNER= 10,
	SUB_GR_BATTEL_CHIBI		= 11,
	SUB_GR_BATTEL_LEAVECHIBI= 12,
	SUB_GR_BATTEL_GETTABLELIST= 13,		//取得桌面信息


	SUB_GR_BATTLE_STAGEREQ	= 14,		//选关卡请求
	SUB_GR_BATTLE_MISSIONREQ= 15,		//选任务请求
	SUB_GR_BATTLE_ARENAPLREQ= 16, 		//竞技场对手列表请求
	SUB_GR_BATTLE_TEAMREADY	= 17, 		//战场桌上的队长确定开始战斗时
	SUB_GR_BATTLE_CANCELREADY= 18, 		//战场桌上队长未确定开始战斗，返回房间列表
	SUB_GR_BATTLE_READBATTLE= 19,		//非桌子人(别的桌)读取战场信息
	SUB_GR_BATTLE_STRATEGY2	= 20,		//通过背包栏输入兵略室的战略书
	SUB_GR_BATTLE_ADDROBOT  = 21,		//战场队长的桌子人数不满3人，添加机器人
	SUB_GR_BATTLE_SEEGIFTPOINT = 22,		//查看积分
	SUB_GR_BATTLE_SEERAWARD	= 23, 		//查看奖励物品
	SUB_GR_BATTLE_SETTEACH	= 26,		//拜师
	//元宝接口
	SUB_GR_BATTLE_SeeFriendGift	= 28, 		//查看今日有没有赠送
	SUB_GR_BATTLE_AddFriend	= 29, 		//添加好友
	SUB_GR_BATTLE_GetFriendGift	= 30, 		//领取好友赠送的元宝
	SUB_GR_BATTLE_SeeACTGift2	= 31, 		//查看奖励元宝数目
	SUB_GR_BATTLE_GetACTGift2	= 32, 		//领取奖励的元宝
	//分享接口
	SUB_GR_BATTEL_SeeOneCard  = 33, 		//领取一次卡牌查看，
	SUB_GR_BATTEL_SeeAllCard  = 34,			//领取所有卡牌查看
	SUB_GR_BATTEL_GetOneCard  = 35,			//领取一次卡牌
	SUB_GR_BATTEL_BuyStamina = 36, 			//购买体力
	SUB_GR_BATTEL_BuyArenaTime = 37, 		//购买竞技场次数

	/// <summary>
	/// Replies are not listed in numeric order. Later entries jump from 138 to 153 and then back to
	/// 140, so sorting by value does not follow the source.
	/// </summary>
	SUB_GR_BATTLE_INFO		= 100,		//战斗信息
	SUB_GR_BATTLE_CREATE_SUCCESS = 101,	//创建桌子成功
	SUB_GR_BATTLE_CREATE_ERROR = 102,	//创建桌子失败

	SUB_GR_BATTLE_JOIN_SUCCESS = 103,	//加入桌子成功
	SUB_GR_BATTLE_JOIN_ERROR = 104,		//加入桌子失败

	SUB_GR_BATTLE_KICKING_SUCCESS = 105,	//踢出桌子成功
	SUB_GR_BATTLE_KICKING_ERROR	= 106,	//踢出桌子失败

	SUB_GR_BATTLE_LEAVE_SUCCESS = 107,	//离开桌子时成功
	SUB_GR_BATTLE_LEAVE_ERROR = 108,	//离开桌子时失败

	SUB_GR_BATTEL_PVP_INFO      = 109,	// 点将台相关回报
	SUB_GR_BATTEL_STRATEGY_LIST = 110,	// 兵略室相关回报
	SUB_GR_BATTEL_PVP_ARENA     = 111,	// 竞技场相关回报

	SUB_GR_BATTEL_END	        = 112,	// 结算

	SUB_GR_BATTEL_ISLOCK        = 113,	// 对应的兵略室已打开
	SUB_GR_BATTEL_NOSTAMINA     = 114,	// 体力为零不能打仗 
	SUB_GR_BATTEL_COOLDOWN      = 115,	// pvp对手cooldown中
	SUB_GR_BATTEL_OVERENTER     = 116,	// pvp对手不足10人不能进

	SUB_GR_BATTEL_PVPPROTECT    = 117,	// 在点将台pvp保护中，以竞技场为对手

	SUB_GR_BATTLE_NOEXISTTABLE	= 118,	// 战场桌子没有

	SUB_GR_BATTLE_CAPTAINDESERT = 119,	// 队长没有准备！

	SUB_GR_BATTLE_TEAMDISBAND   = 120,	// 队伍解散

	SUB_GR_BATTLE_MEMBERLEAVE   = 121,	// 队员不满3人不能开始

	SUB_GR_BATTLE_CHIBIOUTLV    = 122,	// 狭路玩家等级不足

	SUB_GR_BATTLE_CHIBIFULLTEAM = 123,	// 桌子已满3人

	SUB_GR_BATTLE_JOINCHIBISUC  = 124,	// 加入狭路桌子
	SUB_GR_BATTLE_CHIBIOWNERSUC = 125,	// 创建狭路桌子
	SUB_GR_BATTLE_CHIBILEAVESUC = 126,	// 队长离开狭路桌子
	SUB_GR_BATTLE_SB_JOINTEAM   = 127,	// 队长以外玩家加入狭路队伍
	SUB_GR_BATTLE_SB_LEAVETEAM  = 128,	// 队长以外玩家离开狭路队伍
	SUB_GR_BATTEL_RETURNTABLELIST= 129,	
	SUB_GR_BATTLE_STAGEREQRETURN= 130,	// 副本服务器向主服务器回报"开始打副本"
	SUB_GR_BATTLE_MISSIONREQRETURN= 131,// 任务服务器向主服务器回报"开始打任务"
	SUB_GR_BATTEL_TEAMEND       = 132,	// 大闹结算
	SUB_GR_BATTLE_ARENAPLREQSUC = 133,	// 列表发送请求成功
	SUB_GR_BATTLE_TEAMREADYSCU  = 134,	// 队长确定开始战斗后给所有桌人发送的协议
	UB_GR_BATTLE_CANCELREADYSCU = 135,	// 队长未确定开始战斗，离开房间列表的协议	
	SUB_GR_BATTLE_OVREARENACOUNT= 137,	// 竞技场打次已经超过限制
	SUB_GR_BATTLE_STRATEGYSUC1  = 138,	// 队长可以收下兵略
	/// <summary>
	/// At 153 this member sits between 138 and 140 in source order. It pairs with
	/// SUB_GR_BATTLE_SETTEACHSUC's neighbour SUB_GR_BATTLE_SETTEACHOUTSUC at 154.
	/// </summary>
	SUB_GR_BATTLE_SETTEACHSUC   = 153,  //拜师成功
	SUB_GR_BATTLE_JOINCHIBIYET  = 140,  // 已经进入狭路队伍

    SUB_GR_BATTEL_SAMECOUNTRY   = 142,  // 不能与自己的国家者pk

	SUB_GR_BATTEL_LOWLVPLYER    = 143,  // 不能与等级低的玩家pk

	SUB_GR_BATTLE_MISSIONPLYINFO = 145,	// 任务服务器向主服务器回报任务信息

	SUB_GR_BATTEL_ARENACOOLDOWN = 152,	// 竞技场冷却中
	SUB_GR_BATTLE_SETTEACHOUTSUC = 154,
	SUB_GR_BATTLE_TEAMNOTREADY  = 155,
	SUB_GR_BATTLE_GETENGSUC     = 156,
	SUB_GR_BATTLE_BEATKSUC      = 157,
	SUB_GR_BATTLE_CHIBIEND      = 158,

	/// <summary>
	/// Members 146–148 appear after 158 in source, and 159–161 have no member. The value is the
	/// only reliable guide to position.
	/// </summary>
	SUB_GR_BATTLE_SEEGIFTPOINTSUC = 146,	// 查看积分场结束
	SUB_GR_BATTLE_RANDGIFTSUC	= 147,	// 随机奖励物品
	SUB_GR_BATTLE_NOTENOUGHPOINT = 148,	// 剩余积分不足
	SUB_GR_BATTLE_SeeFriendGiftSUC = 162, 		// 看今天有没有赠送
	SUB_GR_BATTLE_AddFriendSUC	= 163, 		// 添加好友成功
	SUB_GR_BATTLE_GetFriendGiftSUC = 164, 		// 领取好友赠送
	SUB_GR_BATTLE_NoAct = 165, // 活动不存在
	SUB_GR_BATTLE_SeeActGift2SUC = 166, // 活动剩余元宝
	SUB_GR_BATTLE_AlreadyGETActGift2 = 167, // 已经领取过了
	SUB_GR_BATTLE_GETActGift2SUC = 168, // 领取元宝
	
	SUB_GR_BATTEL_SeeOneCardSUC = 169,
	SUB_GR_BATTEL_SeeAllCardSUC =170,
	SUB_GR_BATTEL_GetOneCardSUC = 171,

	SUB_GR_BATTEL_NotEnoughGold =172, // 元宝不够
	SUB_GR_BATTEL_FullBeg =173, // 背包满了
	SUB_GR_BATTEL_GetItmPosSUC =174,

	SUB_GR_BATTEL_BuyStaminaSUC = 175,
	SUB_GR_BATTEL_BuyArenaTimeSUC = 176,
	SUB_GR_BATTEL_UPDATEjjCOUNT = 177,
};

//成长系统类型
public enum SUB_GR_COLLEGE {
	/// <summary>
	/// Requests 1–7 and replies 100–111. Only the skill-learn, exclusive and change requests have
	/// matching _S and _E reply pairs.
	/// </summary>
	SUB_GR_COLLEGE_SKILL	= 1,		//技能信息
	SUB_GR_COLLEGE_SKILL_LEARN = 2,		//学习技能
	SUB_GR_COLLEGE_TALENT	= 3,		//天赋信息
	SUB_GR_COLLEGE_TALENT_LEARN = 4,	//提升天赋
	SUB_GR_COLLEGE_EXCLUSIVE = 5,		//学习专属技能
	SUB_GR_COLLEGE_CHANGE	= 6,		//阵法符文置换
	SUB_GR_COLLEGE_UNLOAD	= 7,		//卸载所有碎片

	SUB_GR_COLLEGE_SKILL_INFO = 100,	//技能信息
	SUB_GR_COLLEGE_SKILL_INFO_EDN = 101,	//技能信息发送完毕

	SUB_GR_COLLEGE_SKILL_LEARN_S= 102,	//学习成功
	SUB_GR_COLLEGE_SKILL_LEARN_E = 103,	//学习失败

	SUB_GR_COLLEGE_TALENT_INFO = 104,	//天赋信息
	SUB_GR_COLLEGE_TALENT_INFO_S = 105,	//天赋信息发送完毕
	SUB_GR_COLLEGE_TALENT_INFO_E = 106,	//天赋等级满了

	SUB_GR_COLLEGE_EXCLUSIVE_S = 107,	//成功
	SUB_GR_COLLEGE_EXCLUSIVE_E = 108,	//失败

	SUB_GR_COLLEGE_CHANGE_S = 109,	
	SUB_GR_COLLEGE_CHANGE_E = 110,	

	SUB_GR_COLLEGE_UNLOAD_S = 111		//卸载成功

};

//赏金数据
public enum SUB_GR_GOVMENT_SAVE {
	SUB_GR_GOVMENT_SAVE		= 1,	//赏金信息
	SUB_GR_GOVMENT_SAVE_RESPONSE = 100,	//取得赏金返回
};

//商店数据
public enum SUB_GR_SKILL_LEARN_E {
	/// <summary>
	/// SQL is -1, the only negative value, and the remaining members run upward from 1.
	/// </summary>
	SQL			= -1,
	YIXUE		= 1,
	NOSKILL		= 2,	//专属技能可以学习
	LEVEL		= 3,	//等级不够
	SILVER		= 4,	//银币不够
	SILVER_SQL	= 11,	
};

public enum SUB_GR_EXCLUSIVE_INFO_E {
	/// <summary>
	/// The member names repeat those of SUB_GR_SKILL_LEARN_E, except GOLD in place of SILVER. Both
	/// enums are distinct types, so each reference needs the enum name, and comparing one with the
	/// other requires casts.
	/// </summary>
	SQL			= -1,
	YIXUE		= 1,
	NOSKILL		= 2,	//专属技能可以学习
	LEVEL		= 3,	//等级不够
	GOLD		= 4,	//银币不够
	GOLD_SQL	= 11,	
};

//商店数据
public enum SUB_GR_DATA {
	/// <summary>
	/// Each member's value equals its numeric suffix, from SUB_GR_DATA1 = 1 to SUB_GR_DATA26 = 26.
	/// </summary>
	SUB_GR_DATA1		= 1,	//充能
	SUB_GR_DATA2		= 2,
	SUB_GR_DATA3		= 3,
	SUB_GR_DATA4		= 4,
	SUB_GR_DATA5		= 5,
	SUB_GR_DATA6		= 6,
	SUB_GR_DATA7		= 7,
	SUB_GR_DATA8		= 8,
	SUB_GR_DATA9		= 9,
	SUB_GR_DATA10		= 10,
	SUB_GR_DATA11		= 11,
	SUB_GR_DATA12		= 12,
	SUB_GR_DATA13		= 13,
	SUB_GR_DATA14		= 14,
	SUB_GR_DATA15		= 15,
	SUB_GR_DATA16		= 16,
	SUB_GR_DATA17		= 17,
	SUB_GR_DATA18		= 18,
	SUB_GR_DATA19		= 19,
	SUB_GR_DATA20		= 20,
	SUB_GR_DATA21		= 21,
	SUB_GR_DATA22		= 22,
	SUB_GR_DATA23		= 23,
	SUB_GR_DATA24		= 24,
	SUB_GR_DATA25		= 25,
	SUB_GR_DATA26		= 26,
};

//商店数据
public enum SUB_GR_DATABASE {
	/// <summary>
	/// VAR and DATA are the two requests. All replies are 100 or higher.
	/// </summary>
	SUB_GR_DATABASE_VAR		= 1,
	SUB_GR_DATABASE_DATA	= 2,

	SUB_GR_DATABASE_INFO        = 100,
	/// <summary>
	/// Each table reply is 100 plus its suffix, so SUB_GR_DATABASE_DATA8 is 108. The last one,
	/// DATA27, is 127, which leaves 128–149 free below the end marker.
	/// </summary>
	SUB_GR_DATABASE_DATA1		= 101,	// 技能表, 最大1
	SUB_GR_DATABASE_DATA2		= 102,	// 特效表, 最大1
	SUB_GR_DATABASE_DATA3		= 103,	// 角色表, 最大1
	SUB_GR_DATABASE_DATA4		= 104,	// 动画表, 最大1
	SUB_GR_DATABASE_DATA5		= 105,	// skilleffecttable, 最大1
	SUB_GR_DATABASE_DATA6		= 106,	// messageinfo, 最大1
	SUB_GR_DATABASE_DATA7		= 107,	// missonmsgtbl, 最大1
	SUB_GR_DATABASE_DATA8		= 108,	// stagelist, 最大4
	SUB_GR_DATABASE_DATA9		= 109,	// 小怪物表, 最大5
	SUB_GR_DATABASE_DATA10		= 110,	// 锻造表, 最大5
	SUB_GR_DATABASE_DATA11		= 111,	// levelattr, 最大1
	SUB_GR_DATABASE_DATA12		= 112,	// levelpopdata, 最大1
	SUB_GR_DATABASE_DATA13		= 113,	// treasonpvpdata, 最大1
	SUB_GR_DATABASE_DATA14		= 114,	// npcinfotbl, 最大10
	SUB_GR_DATABASE_DATA15		= 115,	// questiontbl, 最大3
	SUB_GR_DATABASE_DATA16		= 116,	// avnginfotbl, 最大1
	SUB_GR_DATABASE_DATA17		= 117,	// chibinpcdata, 最大6
	SUB_GR_DATABASE_DATA18		= 118,	// chibirewarddata, 最大1
	SUB_GR_DATABASE_DATA19		= 119,	// chargecounttbl, 最大3
	SUB_GR_DATABASE_DATA20		= 120,	// 副本第2部分
	SUB_GR_DATABASE_DATA21		= 121,	// 副本第3部分
	SUB_GR_DATABASE_DATA22		= 122,	// 注册模块的数据表协议,
	SUB_GR_DATABASE_DATA23		= 123,
	SUB_GR_DATABASE_DATA24		= 124,
	SUB_GR_DATABASE_DATA25		= 125,
	SUB_GR_DATABASE_DATA26		= 126,
	SUB_GR_DATABASE_DATA27		= 127,

	/// <summary>
	/// At 150 the end marker sits above every table reply.
	/// </summary>
	SUB_GR_DATABASE_END			= 150,	// 所有数据接收完毕

	/// <summary>
	/// At 1000 this value lies outside both the request and reply ranges above.
	/// </summary>
	SUB_GR_SEND_VER_TO_SERVER	= 1000,	//发送资源版本到服务器
	
	
};

public enum SUB_GR_EMAIL { 
	/// <summary>
	/// Requests 1–5 and replies 100–107. SUB_GR_MAIL_ADD has no trailing comma, so any member added
	/// after it needs one first.
	/// </summary>
	SUB_GR_MAIL_SEND		    = 1,					//邮件发送请求
	SUB_GR_MAIL_LIST		    = 2,					//邮件列表请求
	SUB_GR_MAIL_INFO		    = 3,					//邮件内容请求
	SUB_GR_MAIL_STATE	    	= 4,					//更新邮箱状态请求

	SUB_GR_MAIL_COUNT		    = 5,					//邮箱计数请求
	
	SUB_GR_MAIL_SEND_SUCCESS	= 100,					//发送回报
	SUB_GR_MAIL_ERROR		    = 101,					//发送回报

	SUB_GR_MAIL_LIST_INFO	    = 102,					//列表信息
	SUB_GR_MAIL_LIST_FINISH	    = 103,					//列表发送完毕

	SUB_GR_MAIL_INFO_DATA	    = 104,					//信件数据
	SUB_GR_MAIL_NOTICE		    = 105,   				//邮件提示

	SUB_GR_MAIL_NUM		        = 106,					//邮件数量
	SUB_GR_MAIL_ADD		        = 107					// 向2007中添加一个邮件	
};

// 活动模块
public enum SUB_GR_ACTIVITY {
		SUB_GR_ACTIVITY		=	1,				// 处理活动模块信息
		SUB_GR_GETACTIVITYSAVE = 2,				// 取得活动结构体的信息
		SUB_GR_ACTIVITY_SUCCESS	=	100,		// 活动消息发送成功
		SUB_GR_ACTIVITY_FAILD	=	101,		// 活动消息发送失败
		SUB_GR_ACTIVITY_SAVE	=	102,		// 回应SQL活动结构体的信息
};

// 注册模块
public enum SUB_GR_REVENUE_SAVE {
		SUB_GR_REVENUE_SAVE		=	1,			// 请求function call
		SUB_GR_REVENUE_SAVE_RESPONSE	=	100,// 服务器响应 

};

//竞技场数据
public enum SUB_GR_ARENA_USER {
	SUB_GR_ARENA_USER	 	=   1,	//竞技场成员请求
	SUB_GR_ARENA_RECORD	 	=   2,	//对战记录请求
	SUB_GR_ARENA_LIST		=   3,	//排行榜请求
	
	SUB_GR_ARENA_USER_INFO	    =   100,	//竞技场成员消息
	SUB_GR_ARENA_RECORD_INFO	=   101,	//对战记录消息
	SUB_GR_ARENA_LIST_INFO  	=   102,	//排行榜
};

// 竞技场数据存储
public enum SUB_GR_ARENASAVE {
	SUB_GR_ARENASAVE			= 1,	// 竞技场数据存储请求
	SUB_GR_RESPONSE_ARENASAVE	= 100,	// 服务器响应竞技场数据
};

////背囊空间数据
public enum SUB_GR_BAGSPACE {
	SUB_GR_BAGSPACE   	=   1,		//背囊空间数据请求
	SUB_GR_BAGSPACE_SUCCESS	=	100,	//背囊空间消息发送成功
	SUB_GR_BAGSPACE_FAILD	=	101,	//背囊空间消息发送失败
};
// 背包物品数据存储
public enum SUB_GR_ITEMSAVE {
	SUB_GR_ITEMSAVE 		= 1,	// 数据库存储物品数据
	SUB_GR_RESPONSE_ITEMSAVE= 100,	// 服务器响应物品数据
	SUB_GR_ITEMSAVE_END		= 101,  // 物品数据存储完毕
	SUB_GR_BAGSPACESAVE     = 102,  // 服务器响应背包大小
}

//铁匠铺
//强化装备请求
//打孔消息请求
//镶嵌消息请求
public enum SUB_GR_REQUEST_CHANGE_EQUIP
{
	/// <summary>
	/// The only negative member is -1. Requests run 1–4 and results 100–108.
	/// </summary>
	INVALID_ID					= -1,
	SUB_GR_REQUEST_ADD_EQUIP	= 1,
	SUB_GR_REQUEST_CHG_EQUIP	= 2,
	SUB_GR_REQUEST_UNL_EQUIP	= 3,
	SUB_GR_TAKE_SYS				= 4,	// 淘宝
	
	SUB_GR_EQUIP_SUCCESS		= 100,
	SUB_GR_EQUIP_NOT_EXSIST		= 101,
	SUB_GR_EQUIP_BROKEN			= 102,
	SUB_GR_EQUIP_INVALID_INDEX	= 103,
	SUB_GR_EQUIP_NO_SPACE		= 104,
	SUB_GR_EQUIP_ERROR			= 105,
	SUB_GR_TAKE_SYS_SUCCESS		= 106,
	SUB_GR_ITEM_OUTTIME			= 107,	// 使用时间过期
	SUB_GR_ITEM_OUTLEVEL		= 108,	// 使用等级不足
};

public enum SUB_GR_REQUEST_INLAY
{
	/// <summary>
	/// Source order is not numeric: the request IDs are 1 and 3, and results 100–107 are
	/// interleaved with them.
	/// </summary>
	SUB_GR_REQUEST_INLAY		= 1,
	SUB_GR_INLAY_OUTCD			= 105,
	SUB_GR_INLAY_SUCCESS		= 100,
	SUB_GR_INLAY_NO_HOLE		= 101,
	SUB_GR_INLAY_NO_SILVER		= 102,
	SUB_GR_INLAY_BAD_LUCK		= 103,
	SUB_GR_INLAY_ERROR			= 104,
	SUB_GR_REQUEST_INLAY_ADD2	= 3,
	SUB_GR_INLAY_NO_GOLD		= 106,	//没元宝
	SUB_GR_INLAYADD2_SUCCESS    = 107, 
};

public enum SUB_GR_REQUEST_GIFT
{
	SUB_GR_REQUEST_GIFT			= 1,	
	SUB_GR_GIFT_SUCCESS			= 100,
	SUB_GR_GIFT_FAILED			= 101,
	SUB_GR_GIFT_ERROR			= 102,
};
// 竞技场排行榜
public enum SUB_GR_REQUEST_STRATEGY
{
	SUB_GR_REQUEST_STRATEGY		= 1,	
	SUB_GR_STRATEGY_SUCCESS		= 100,
	SUB_GR_STRATEGY_ERROR		= 101,
};

public enum SUB_GR_REQUEST_CONVM
{
	SUB_GR_REQUEST_CONVM		= 1,	
	SUB_GR_CONVM_SUCCESS		= 100,
	SUB_GR_CONVM_NO_FOOD		= 101,
	SUB_GR_CONVM_TOO_MUCH		= 102,
	SUB_GR_CONVM_ERROR			= 103,
	
};

public enum SUB_GR_REQUEST_GAINM
{
	SUB_GR_REQUEST_GAINM		= 1,	
	SUB_GR_GAINM_SUCCESS		= 100,
	SUB_GR_GAINM_STILL_CD		= 101,
	SUB_GR_GAINM_ZERO_TIME		= 102,
	SUB_GR_GAINM_ERROR			= 103,
};

public enum SUB_GR_REQUEST_FRUITION
{
	SUB_GR_REQUEST_FRUITION		= 1,	
	SUB_GR_FRUITION_SUCCESS		= 100,
	SUB_GR_FRUITION_FAILED		= 101,
	SUB_GR_FRUITION_ERROR		= 102,
	SUB_GR_FRUITION_INFO_END	= 103,
};
//交易所
// 购买货物
public enum SUB_GR_FOODBUY
{
	SUB_GR_FOODBUY		= 1,	
	SUB_GR_FOODBUY_SUCCESS	= 100,
	SUB_GR_FOODBUY_FAILD	= 101,
	SUB_GR_FOODBUY_TIMEOUT	= 102,
	
};
// 出售货物
public enum SUB_GR_FOODSELL
{
	SUB_GR_FOODSELL			= 1,	
	SUB_GR_FOODSELL_SUCCESS	= 100,
	SUB_GR_FOODSELL_FAILD	= 101,
	SUB_GR_FOODSELL_TIMEOUT	= 102,
	
};
// 货物价格变化
public enum SUB_GR_FOODPRICE_CHANGE
{
	SUB_GR_FOODPRICE_CHANGE			= 1,
	SUB_GR_FOODPRICE_CHANGE_SUCCESS	= 100,
	SUB_GR_FOODPRICE_CHANGE_FAILD	= 101,
};
// 出售物品
public enum SUB_GR_ITEMSELL
{
	SUB_GR_ITEMSELL			= 1,	
	SUB_GR_ITEMSELL_SUCCESS	= 100,
	SUB_GR_ITEMSELL_FAILD	= 101,
	
};

// 购买物品
public enum SUB_GR_ITEMBUY
{
	SUB_GR_ITEMBUY			= 1,	
	SUB_GR_ITEMBUY_SUCCESS	= 100,
	SUB_GR_ITEMBUY_FAILD	= 101,
	
};

// 领取俸禄
public enum SUB_GR_GETPAY
{
	SUB_GR_GETPAY			= 1,
	SUB_GR_GETPAY_SUCCESS	= 100,
	SUB_GR_GETPAY_FAILD		= 101,
};

//每日数据
public enum SUB_GR_REPUTE
{
	SUB_GR_REPUTE			= 1,
	SUB_GR_REPUTE_INFO		= 2,
	SUB_GR_REPUTE_INFO_S	= 102,				//获得声望等级信息返回协议
	SUB_GR_REPUTE_SUCCESS	= 100,					//
	SUB_GR_REPUTE_FAILD		= 101,
};
//补给操作 修理
public enum SUB_GR_REQUEST_REP
{
	/// <summary>
	/// HP and MP each follow their own sequence: requests 1 and 2, successes 100 and 101, failures
	/// 102 and 103. SUB_GR_REP_ERROR is shared by both.
	/// </summary>
	SUB_GR_REQUEST_REP_HP		= 1,
	SUB_GR_REQUEST_REP_MP		= 2,
	SUB_GR_REP_HP_SUCCESS		= 100,
	SUB_GR_REP_MP_SUCCESS		= 101,
	SUB_GR_REP_HP_FAILED		= 102,
	SUB_GR_REP_MP_FAILED		= 103,
	SUB_GR_REP_ERROR			= 104,
};

public enum SUB_GR_REQUEST_REPAIR
{
	SUB_GR_REQUEST_REPAIR		= 1,
	SUB_GR_REPAIR_SUCCESS		= 100,
	SUB_GR_REPAIR_NO_DAMAGE		= 101,
	SUB_GR_REPAIR_NEED_MONEY	= 102,
	SUB_GR_REPAIR_ERROR			= 104,
};

//每日数据
public enum SUB_GR_DAYJOB
{
	SUB_GR_GAIN_JOB_LIST		= 1,
	SUB_GR_REFRESH_JOB_LIST		= 2,
	SUB_GR_GET_JOB				= 3,
	SUB_GR_DAYJOB_GAIN_SUCCESS	= 100,				//获取活动列表
	SUB_GR_DAYJOB_REFR_SUCCESS	= 101,				//刷新成功返回协议
	SUB_GR_DAYJOB_NO_LIST		= 102,				//列表为空
	SUB_GR_DAYJOB_LOW_LEVEL		= 103,				//等级不够
	SUB_GR_DAYJOB_GETJOB_SUCCESS= 104,				//
	SUB_GR_DAYJOB_NO_TIMES		= 105,
	SUB_GR_DAYJOB_INVALID		= 106,
	SUB_GR_DAYJOB_ERROR			= 107,
	/// <summary>
	/// The request value 4 is declared among the replies. It still belongs with the 1–3 requests,
	/// since every reply is 100 or higher.
	/// </summary>
	SUB_GR_FINISH_JOB			= 4,
	SUB_GR_DAYJOB_NOTFINISH 	= 108,				//活动未完成
	SUB_GR_DAYJOB_FINISH   		= 109,				//活动完成

};

//CD相关
public enum SUB_GR_CD
{
	SUB_GR_CD			= 1,
	SUB_GR_CD_INFO		= 100,				//清除CD成功
	/// <summary>
	/// The error code is 200, outside the 100-based reply block used by most enums here.
	/// </summary>
	SUB_GR_CD_ERROR		= 200,
};

//清除CD
public enum SUB_GR_CLEANCD
{
	SUB_GR_CLEANCD		= 1,
	SUB_GR_CLEANCD_SUCCESS	 = 100,				//清除CD成功
	SUB_GR_CLEANCD_FAILD     = 101,
};

//重新开发城池
public enum SUB_GR_REVENUE
{
	SUB_GR_REVENUE_NORMAL		= 1,
	SUB_GR_REVENUE_FORCE		= 2,
	SUB_GR_REVENUE_SUCCESS		= 100,
	SUB_GR_FORCEREVENUE_SUCCESS	= 101,
	SUB_GR_REVENUE_ERROR		= 102,
};

public enum SUB_GR_GOVENMENTUP
{
	SUB_GR_GOVENMENTUP		= 1,
	SUB_GR_GOVENMENTUP_SUCCESS	= 100,
	SUB_GR_GOVENMENTUP_FAILD	= 101,
};

//搬迁请求
//升级建筑请求
//建筑信息请求
public enum SUB_GR_BUILDING
{ 						
	SUB_GR_BUILDING_UP			= 1,		//升级建筑
	SUB_GR_BUILDING_AREA		= 2,		//建筑范围信息
	SUB_GR_BUILDING_INFO		= 3, 		//建筑基本信息
	SUB_GR_BUILDING_MOVE		= 4, 		//建筑移动请求
	
	SUB_GR_BUILDING_SUCCESS		= 100,	
	SUB_GR_BUILDING_ERROR		= 101,
	SUB_GR_BUILDING_AREA_INFO	= 102, 		//建筑范围信息
	SUB_GR_BUILDING_AREA_INFO_E	= 107,		//建筑信息发送完毕
	SUB_GR_BUILDING_AREA_INFO_END = 108,	//建筑信息接收完毕
	
	SUB_GR_BUILDING_INFO_USER	= 103,		//建筑基本信息
	SUB_GR_BUILDING_INFO_USER_E	= 106,		//建筑信息发送完毕

	SUB_GR_BUILDING_MOVE_SUC	= 104,		//建筑移动成功
	SUB_GR_BUILDING_MOVE_ERROR	= 105,		//建筑移动失败
	SUB_GR_BUILDING_UPDATE		= 999,		//客户端自行更新ui
	SUB_GR_BUILDING_INFO_BUONDING_USER = 5,	//查看玩家请求，源码里没有它的值，取一个不冲突的值
	SUB_GR_BUILDING_TIANZHAN_USEID = 8,	//挑战玩家，经主命令230发出，与GeRenSai带玩家ID的8相同
};

//追加建筑
public enum MDM_GR_APPEND_BUILDSOCK
{
	MDM_GR_APPEND_BUILDSOCK			= 1,
	SUB_GR_APPEND_BUILDSOCK_SUCCESS	= 100,
	SUB_GR_APPEND_BUILDSOCK_FAILD	= 101,
};

//个人金银铜币
public enum SUB_GR_CHARTS
{
	/// <summary>
	/// Each ranking request n is answered by reply 99 + n. For example, GOLD 1 maps to 100 and
	/// FRUITION 7 to 106, while 107 and 108 are shared error and finish codes.
	/// </summary>
	SUB_GR_REQUEST_CHARTS_GOLD		= 1,
	SUB_GR_REQUEST_CHARTS_PVP		= 2,
	SUB_GR_REQUEST_CHARTS_EQUIP		= 3,
	SUB_GR_REQUEST_CHARTS_BATTLE	= 4,
	SUB_GR_REQUEST_CHARTS_STAR		= 5,
	SUB_GR_REQUEST_CHARTS_GOVMENT	= 6,
	SUB_GR_REQUEST_CHARTS_FRUITION	= 7,
	SUB_GR_CHARTS_GOLD_SUCCESS		= 100,
	SUB_GR_CHARTS_PVP_SUCCESS		= 101,
	SUB_GR_CHARTS_EQUIP_SUCCESS		= 102,
	SUB_GR_CHARTS_BATTLE_SUCCESS	= 103,
	SUB_GR_CHARTS_STAR_SUCCESS		= 104,
	SUB_GR_CHARTS_GOVMENT_SUCCESS 	= 105,
	SUB_GR_CHARTS_FRUITION_SUCCESS 	= 106,
	SUB_GR_CHARTS_ERROR				= 107,
	DB_SUB_CHARTS_FINISH            = 108,      
};

//消息数据
public enum SUB_GR_MSG {
	SUB_GR_MSG = 1, 		
	SUB_GR_LOOP_MSG = 2,
	
	SUB_GR_MSG_INFO 	 	= 100,		//物品信息
	SUB_GR_MSG_NOINFO 	    = 101,		//未知信息
	SUB_GR_MSG_SCROLLING 	= 102,		//滚动信息
	SUB_GR_MSG_ERROR 	 	= 103,		
	SUB_GR_LOOP_MSG_ERROR	= 104,		
};

// 消息模块
public enum SUB_GR_COLLEGE_CHANGE_INFO_E {
	/// <summary>
	/// SQL is -1 here as well. This enum reuses names also found in other enums, so each reference
	/// must be qualified by the enum name.
	/// </summary>
	SQL         = -1,
	OUTRANGE	= 1,		      
	WEIXUE		= 2,
};

public enum NEWUSERTASK_MSG_TYPE {
	/// <summary>
	/// Values run 0 to 9 consecutively, so a zero-initialized field reads as SAVE_SUCESS.
	/// </summary>
	SAVE_SUCESS				= 0,//触发信息保存
	CHECK_TASK					= 1,//请求检查任务
	CHECK_FORGETRESULT	= 2,//请求查询放弃任务结果
	CHECK_ENFORCEGETTASKRESULT	= 3,//请求查询强迫接任务结果
	GUANDI				= 4,//官育强迫显示任务
	SHIP_TASK           =5,
	SKIP_SUCESS         =6,
	GUNDILEVELFIFTEEN         =7,
	COLLEGE_TIANFU         = 8,
	USERLEVEL_ZHUANSHU         = 9,    
};
// 通知模块
public enum NEWUSERTASK_MSG {
	/// <summary>
	/// The two values, 1000 and 1001, are consecutive and do not overlap NEWUSERTASK_MSG_TYPE's
	/// 0–9.
	/// </summary>
	ZZDASUCESS	            =       1000,//整纸打戈
	ZZXIAOSUCESS	            =       1001,//整纸消戈
};
