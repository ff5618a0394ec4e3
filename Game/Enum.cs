/*
 * Declares the game's numeric enums and a set of message structs whose field order, packing and
 * fixed array sizes decide their byte layout when marshalled. The structs hold only data and have
 * no methods. Where no StructLayout attribute is given, C# still lays a struct out sequentially,
 * with default packing. A Pack of 1 places fields back to back. A Pack of 4 starts each field at a
 * multiple of the smaller of its own alignment and 4, and rounds the total size up to match.
 * ByValArray fields are marshalled inline as exactly SizeConst bytes.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;
using Mono.Data.Sqlite;
/// <summary>
///  角色的枚举
/// </summary>
public enum ACTORS_TYPE {
    /// <summary>
    /// Members start at 1, so default(ACTORS_TYPE), which is 0, matches no named member.
    /// </summary>
    WARRIOR = 1,
    BOXER = 2,
    SAGES = 3,
    PHYSICIAN = 4,
    PRIEST = 5,
    ARCHERS = 6,
    NPC = 7
}

/// <summary>
///  角色位置枚举
/// </summary>
public enum ACTOR_SIT //小队
{
    /// <summary>
    /// Left slots are negative and right slots positive: LEFT_n is −(n+1) and RIGHT_n is n+1. So
    /// LEFT_2 is −3 and RIGHT_2 is 3, and 0 is no slot.
    /// </summary>
    LEFT_0 = -1,
    LEFT_1 = -2,
    LEFT_2 = -3,
    LEFT_3 = -4,
    LEFT_4 = -5,
    RIGHT_0 = 1,
    RIGHT_1 = 2,
    RIGHT_2 = 3,
    RIGHT_3 = 4,
    RIGHT_4 = 5
}
/// <summary>
/// Buff管理器枚举
/// </summary>
public enum BUFFERMGR_MESSAGE {
    /// <summary>
    /// The only member, with the value 80.
    /// </summary>
    PALY_BUFFER_ANIM = 80
}
/// <summary>
/// 精灵管理器的枚举
/// </summary>
public enum ACTORSMGR_MESSAGE
{
    /// <summary>
    /// Values run 1 to 10 without gaps, so 0 matches no member.
    /// </summary>
    IDLE=1,    //待机
    MOVE_START=2,  //移动
    MOVE_TO_TARGET=3, //移动对目标
    MOVE_TO_SELF=4,
    RELEASE_MAGIC=5,
    ATTACK=6,          //攻击
    BEING_ATTACKED=7,  //受击
    DEAD_TRUE=8,       //死亡
    DISAPPEAR=9,      //消失
    APPEAR=10         //出现
}
public enum CHIBI_DELEGATETYPE {
    /// <summary>
    /// LOOK is set to 0, so UPDATE takes 1 and NULL takes 2 implicitly.
    /// </summary>
    LOOK = 0, //查看
    UPDATE ,  //更新
    NULL
}
/// <summary>
/// 活动完成状态枚举
/// </summary>
public enum ACTIVITY_COMPLETE_TYPE {
    /// <summary>
    /// Values run from 1 to 3.
    /// </summary>
    RESOURCE_NO = 1,
    RESOURCE_YES = 2,
    COMPLETE = 3
}
/// <summary>
/// 活动开关枚举
/// </summary>
public enum ACTIVITY_OPEN {
    OPEN = 1,
    CLOSE = 2
}
/// <summary>
/// 活动类型枚举
/// </summary>
public enum ACTIVITY_TYPE {
    /// <summary>
    /// The fourteen values run without gaps from 41 to 54.
    /// </summary>
    ZHENGSHOU = 41,
    EQLEVEL = 42,
    FOODBUY = 43,
    ATTACK = 44,
    FUBEN = 45,
    MOFA = 46,
    BUYEQ = 47,
    GOLD = 48,
    TIME = 49,
    LINGQUMOFA = 50,
    COMPLEFUBEN = 51,
    PVP = 52,
    QIANGZHENG = 53,
    DAYJOB = 54
}
/// <summary>
/// 返回类型枚举
/// </summary>
public enum BackType {
    Back_default = 0,
    Back_FB = 1,
    Back_GK = 2
}
#region FRAMEWORK


// ---------------------- BEGIN login  cmd  -----------------------
#region CMD_GP_LogonByAccountss   //帐号登陆
/// <summary>
/// 帐号登陆,返回登陆成功(CMD_GP_LogonSuccess) 与登陆失败(CMD_GP_LogonError) 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_GP_LogonByAccountss{
    /// <summary>
    /// With Pack 1 the 64-byte account block directly follows dwPlazaVersion, and the 68-byte
    /// password block follows it with no padding.
    /// </summary>
    public Version dwPlazaVersion;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] szAccounts;							
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)]
    public byte[] szPassWord;	
}
#endregion
#region CMD_GP_RegisterAccounts  //帐号注册
/// <summary>
/// 帐号注册 ,返回登陆成功(CMD_GP_LogonSuccess) 与登陆失败(CMD_GP_LogonError) 
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_GP_RegisterAccounts {
    /// <summary>
    /// The field types and order match CMD_GP_LogonByAccountss, so both structs marshal to the same
    /// layout.
    /// </summary>
    public Version dwPlazaVersion	;	//大厅版本 
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] szAccounts;  //登录账号
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)]
    public byte[] szPassWord;  //登录密码
}
#endregion
#region CMD_GP_LogonSuccess   //登陆成功
/// <summary>
///  帐号登陆 登陆成功返回
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_GP_LogonSuccess {
    /// <summary>
    /// With Pack 1 the size is 4 + 64 + 68 = 136 bytes.
    /// </summary>
    public uint dwUserID; //用户ID
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] szAccounts;  //登录账号
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 68)]
    public byte[] szPassWord;  //登录密码
}
#endregion
#region CMD_GP_LogonError     //登陆失败
/// <summary>
///帐号登陆 登陆失败返回
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CMD_GP_LogonError{
    public uint lErrorCode;   //错误代码
}
#endregion
#region CMD_GP_SystemMsg//来自游戏服务器的公告
/// <summary>
/// 公告消息结构
/// </summary>
public struct CMD_GP_SystemMsg{
    /// <summary>
    /// Without an attribute the layout is sequential with default packing; since both fields are
    /// byte blocks, the total is 128 + 1600 = 1728 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] cbTitle;  //标题　
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1600)]
    public byte[] cbContent;  //内容
}
#endregion

#region CMD_GP_LogonByAccountsOn360Pt  //360平台帐号登陆
public struct CMD_GP_LogonByAccountsOn360Pt{
    /// <summary>
    /// The 100-byte block comes first and dwPlazaVersion follows it, the reverse of the order in
    /// the other login structs.
    /// </summary>
    [MarshalAs( UnmanagedType.ByValArray, SizeConst = 100 )]
	public byte[] szAuthCode;
    public Version dwPlazaVersion;
}
#endregion
// ---------------------- END login  cmd  -----------------------

// ---------------------- BEGIN user data  cmd  -----------------------
#region BUFFSAND
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BUFFSAND {
    /// <summary>
    /// Two bytes in all. sit is a signed byte, so it can carry negative values such as ACTOR_SIT's
    /// −1 to −5.
    /// </summary>
    public byte id;
    public sbyte sit;
}
#endregion

#region CDM_GR_WPLV
/// <summary>
/// A single ushort, so the struct is 2 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CDM_GR_WPLV {
    public ushort history;
}
#endregion

#region CHAIR_ID
/// <summary>
/// No attribute, so the layout is the default sequential one; the struct is 2 bytes.
/// </summary>
public struct CHAIR_ID {
    public ushort chairID;
}
#endregion

#region CHANGETOINT
public struct CHANGETOINT {
    public uint ERRORCODE;
}
#endregion

#region CMD_GR_ActivityInf   //用户信息返回
/// <summary>
/// A single uint, so the struct is 4 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_ActivityInf {
    public uint dwTokenCnt;        //发放的Token数量
};
#endregion

#region CMD_GR_ArenaHead   //擂台
/// <summary>
/// Four uints fill bytes 0–15 and cb_PvpCnt sits at 16. The 17 bytes are rounded up to 20.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ArenaHead {
    public uint dw_Plycount;
    public uint dw_WarCount;
    public uint dw_Spantime;
    public uint dw_MyChart;
    public byte cb_PvpCnt;
};
#endregion

#region CMD_GR_ArenaPlayer   //擗台玩家缓冲
/// <summary>
/// dw_UserId takes bytes 0–3 and szPlayerName takes 4–35. w_PlayerLv takes 36–37 and dw_PvpChart is
/// padded to 40–43. cb_HeroType sits at 44 and w_ItemLv is padded to 46–47, for 48 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ArenaPlayer {
    public uint dw_UserId;
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
    public byte[] szPlayerName;
    public ushort w_PlayerLv;
    public uint dw_PvpChart;
    public byte cb_HeroType;
    public ushort w_ItemLv;
};
#endregion

#region CMD_GR_ArenaSave   //用户信息返回
/// <summary>
/// Two uints, 8 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_ArenaSave {
    public uint dwColdSeconds;          //CD时间
    public uint dwExps;                  //PVP赢时获得的经验
};
#endregion

#region CMD_GR_BagSpaceError   //背包空间 ／解锁时错误返回
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BagSpaceError {
    public uint dwErrorCode;        //错误代码
};
#endregion

#region CMD_GR_BagSpaceSave   //背包空间
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BagSpaceSave {
    public uint dwBagSpace;        //背包Size
};
#endregion

#region CMD_GR_BattlePersonal   //战斗缓存
/// <summary>
/// Three uints, 12 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BattlePersonal {
    public uint dwUserID;        //玩家ID
    public uint dwDungdeon;        //地下城ID
    public uint dwStageID;        //关卡ID
};
#endregion

#region CMD_GR_BeHit   //是否被袭击
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_BeHit {
    public uint dwfooduse;
    public uint dwmpuse;
}
#endregion

#region CMD_GR_BuildingArea   //进入建筑
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_BuildingArea {
    public uint dwCityNumber;        //城市编号
    public uint dwCityPage;        //页数
}
#endregion

#region CMD_GR_BuildingAreaInfo   //建筑场景玩家信息列表－单条
/// <summary>
/// dwUserID takes 0–3, wCityPos 4–5 and szPlayerName 6–37. dwLevel is padded to 40–43, then come
/// dwCount at 44–47 and dwTime at 48–51. The two flag bytes sit at 52–53, and the 54 bytes round up
/// to 56.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BuildingAreaInfo {
    public uint dwUserID;                  //玩家ID
    public ushort wCityPos;                   //所在城市位置
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
    public byte[] szPlayerName;           //玩家姓名,名人 - 官职 姓名
    public uint dwLevel;                   //玩家等级
    public uint dwCount;                  //收获总量
    public int dwTime;                     //上次掠执时间
    public byte bCanBeAtk;                   //可袭击的标志
    public byte bOccid;
};
#endregion

#region CMD_GR_BuildingError   //建筑设置资源位置,建成中出错返回
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BuildingError {
    public uint dwErrorID;        //错误代码
};
#endregion

#region CMD_GR_BuildingInfo   //建筑信息
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BuildingInfo {
    public uint dwUserID;        //玩家ID
};
#endregion

#region CMD_GR_BuildingMove   //建筑放置城市位置
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BuildingMove {
    public uint dwCityNumber;        //城市编号
    public uint dwCityPos;        //在城市位置
};
#endregion

#region CMD_GR_BuildingUp   //建筑升级
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BuildingUp {
    public uint dwBuildingID;           //建筑ID
};
#endregion

#region CMD_GR_BuildingUserInfo   //建筑用户信息
/// <summary>
/// dwUserID takes 0–3 and the three bytes take 4–6. lState is padded to 8–11, dwLevel takes 12–15
/// and dwEquipLevel 16–17. The size rounds up to 20.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_BuildingUserInfo {
    public uint dwUserID;                  //玩家ID
    public byte cbOccupation;                  //职业ID
    public byte cbCountry;                       //国籍
    public byte cbGovenmentPos;                           //官职
    public int lState;                        //玩家状态
    public uint dwLevel;                   //玩家等级
    public ushort dwEquipLevel;		   //装备等级
};
#endregion

#region CMD_GR_CDInfo   //CD信息
/// <summary>
/// Eight uints take bytes 0–31 and the nine flag bytes take 32–40. The 41 bytes round up to 44.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_CDInfo {
    //CD时间
    public uint dwBuildingSock1Time;              //建筑队列CD时间
    public uint dwBuildingSock2Time;              //建筑队列CD时间
    public uint dwBuildingSock3Time;				//建筑队列CD时间
    public uint dwBuildingSock4Time;				//建筑队列CD时间
    public uint dwRevenueTime;                    //征收CD时间
    public uint dwTraningTime;                    //训练CD时间
    public uint dwItemUpgradeTime;                //装备升级CD时间
    public uint dwWarTime;                        //战争CD时间
    //CD剩余时间

    public byte cbBuildQueue;                      //建筑队列
    public byte bSock1Enable;				   //队列状态
    public byte bSock2Enable;					 //队列状态
    public byte bSock3Enable;					 //队列状态
    public byte bSock4Enable;					 //队列状态
    public byte bRevenueEnable;                    //征收状态标识
    public byte bTraningEnable;                    //训练状态标识
    public byte bItemUpgradeEnable;                //装备升级标识
    public byte bWarEnable;                        //战争状态
};
#endregion

#region CMD_GR_ChangeEquipError //幸运 封印 出错
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ChangeEquipError {
    public uint dwErrorID;        //错误代码
};
#endregion

#region CMD_GR_ChangeEquipSucess //幸运 封印
/// <summary>
/// nHpChanged takes 0–3 and cbItemPos sits at 4, so the struct is 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ChangeEquipSucess {
    public int nHpChanged;        		
    public byte  cbItemPos; //改变装备的背包位置
}
#endregion

#region CMD_GR_ChartsError  //打开排行榜出错
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ChartsError{
    public uint dwErrorID;        //错误代码
}
#endregion

#region CMD_GR_ChibiTime  //变更用户状态为吃饭中
/// <summary>
/// cbOwner sits at byte 0 and dwTimeCount is padded to 4–7, so the struct is 8 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_ChibiTime {
    public byte cbOwner;               //1－自已 0－它人
    public uint dwTimeCount;
};
#endregion

#region CMD_GR_CleanCdError  //清除CD,出错    
/// <summary>
/// Two ushorts, 4 bytes, with wErrorCode first.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_CleanCdError {
    public ushort wErrorCode;        //错误代码
    public ushort wType;        //CD类型
};
#endregion

#region CMD_GR_CleanCdSuccess  //清除CD,成功

/// <summary>
/// The nested CMD_GR_CleanCdType occupies bytes 0–3 and dwCostGolds occupies 4–7, for 8 bytes in
/// all.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
internal struct CMD_GR_CleanCdSuccess {
    public CMD_GR_CleanCdType type;
    public uint dwCostGolds;
};

[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_CleanCdType {
    public uint dwType;        //CD类型
};
#endregion

#region CMD_GR_CollegeError  //紧急加训 出错
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_CollegeError {
    public int lErrorCode;        //错误代码
}
#endregion

#region CMD_GR_ConvmError  //战士学院错误
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_ConvmError {
    public uint dwErrorID;        //错误代码
};
#endregion

#region CMD_GR_ConvmResult  //玩家专精魔法的结果
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_ConvmResult {
    public uint dwMagicCount;        //获得魔防
};
#endregion

#region CMD_GR_Country
/// <summary>
/// 玩家进游戏的数据
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_Country {
    public byte cbCountry;        //国号
};
#endregion

#region CMD_GR_Data   //装备和物品详细信息请求
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_Data {
    public uint dwID;        //要请求的装备或物品的ID
};
#endregion

#region CMD_GR_DataVarInfo   //玩家自定义key
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_DataVarInfo {
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
    public byte[] szVar;     //自定义Key
};
#endregion

#region CMD_GR_DayJobError
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_DayJobError {
    public uint dwErrorID;        //错误代码
};
#endregion

#region CMD_GR_DayJobListInfo  

/// <summary>
/// Every field is a byte, so no padding is added: 4 + 1 + 1 + 1 = 7 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_DayJobListInfo {
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 4 )]
    public byte[] JobId;
    public byte TokenJobId;
    public byte TokenJobStep;
    public byte Completed;
};
#endregion

#region CMD_GR_EmailCount  //邮件总数。返回。
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_EmailCount {
    public uint dwCount;         //邮件总数
};
#endregion

#region CMD_GR_EmailInfo  //请求查看邮件列表，查看某一封邮件内容。
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_EmailInfo {
    public uint dwEmailID;        //请求要查看的邮件ID
};
/// <summary>
/// dwEmailID and dwSendID fill 0–7 and szPlayerName fills 8–39, with three bytes at 40–42.
/// dwLinkFlag is padded to 44–47 and szContent fills 48–1071. cbStatus sits at 1072, dwBattleId is
/// padded to 1076–1079 and zbType sits at 1080, so the size rounds up to 1084.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_EmailInfoData {
    public uint dwEmailID;        //邮件ID
    public uint dwSendID;        //收件人ID
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
    public byte[] szPlayerName;        //邮件收件人
    public byte cbType;        //类型
    public byte cbState;       //邮件状态
    public byte bRevcType;         //班组类型
    public uint dwLinkFlag;        //超链接标记
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 1024 )]
    public byte[] szContent;        //内容
    public byte cbStatus;         //邮件是否可删除
    public uint dwBattleId;
    public byte zbType;
};
#endregion
#region CMD_GR_EmailList  //列表类型。
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_EmailList {
    public byte cbListType;        //列表类型 0-收，1-发
};
/// <summary>
/// Here cbListType is a uint, though CMD_GR_EmailList carries a byte by that name. The layout is 4
/// + 4 + 34 + 128 + 1 = 171 bytes, rounded up to 172.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
internal struct CMD_GR_EmailListInfo {
    public uint dwEmailID;        //邮件ID
    public uint cbListType;        //邮件类型
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 34 )]
    public byte[] szSendTime;        //发送时间
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 128 )]
    public byte[] szTitle;        //邮件标题
    public byte cbState;         //邮件状态
};
#endregion
#region CMD_GR_EmailSend  //发送邮件，还（邮件如果是屏蔽字信息，返回那些被屏蔽的字）。
/// <summary>
/// dwSendID fills 0–3 and szPlayerName 4–35, with the three bytes at 36–38. dwLinkFlag is padded to
/// 40–43, then szTitle fills 44–171 and szContent 172–1195. cbStatus sits at 1196, and the size
/// rounds up to 1200.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_EmailSend {
    public uint dwSendID;                  //收件人ID    （根本不需要发）
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
    public byte[] szPlayerName;                //收件人        昵称         最重要的参数
    public byte cbType;                       //邮件类型
    public byte cbState;                       //邮件状态
    public byte bRevcType;                      //收件组类型
    public uint dwLinkFlag;                    //超链接标记
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 128 )]
    public byte[] szTitle;                   //邮件标题
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 1024 )]
    public byte[] szContent;                 //邮件内容
    public byte cbStatus;                      //是否可删除
};
#endregion
#region CMD_GR_EmailState  //请求查看邮件列表，查看某一封邮件内容。
/// <summary>
/// dwEmailID fills 0–3 and cbState sits at 4, so the struct is 8 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_EmailState {
    public uint dwEmailID;        //邮件ID
    public byte cbState;         //邮件状态
};
#endregion

#region CMD_GR_FinishId  //完成剧情 {需要服务端的操作}
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_FinishId {
    public byte MacroId;
};
#endregion

#region CMD_GR_FoodBuyError  //买食物出错
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_FoodBuyError {
    public uint dwErrorCode;        //错误代码
};
#endregion

#region CMD_GR_FoodBuy  //买食物
/// <summary>
/// Two uints and one byte make 9 bytes, which round up to 12.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]       //主动
public struct CMD_GR_FoodBuy {
    public uint dwFoodCnt;        //物品数量
    public uint dwFoodPrice;        //物品价格
    public byte isBlackMarket;        //是否是黑市、
};
/// <summary>
/// Only wraps CMD_GR_FoodPriceChange, so it has the same 12-byte layout.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]       //被动
public struct CMD_GR_FoodBuyTimeOut {
    public CMD_GR_FoodPriceChange price;              //价格波动提示
};
#endregion

#region CMD_GR_FoodSell  //卖食物
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]         //主动
public struct CMD_GR_FoodSell {
    public uint dwFoodCnt;        //物品数量
    public uint dwFoodPrice;        //物品价格
};
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]      //被动
public struct CMD_GR_FoodSellTimeOut {   
    public CMD_GR_FoodPriceChange price;                 //价格波动提示
};
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_FoodSellError {
    public uint dwErrorCode;        //错误代码
};
//食物价格波动
public struct CMD_GR_FoodPriceChange {
    /// <summary>
    /// No attribute, so the layout is default sequential: price, then count, then the flag byte,
    /// for 12 bytes. The price and count come in the reverse order from CMD_GR_FoodBuy.
    /// </summary>
    public uint dwFoodPrice;        //物品价格
    public uint dwFoodCnt;        //物品数量
    public byte isPriceUp;        //price up 或者 down
};
#endregion

#region CMD_GR_FruitionError  //修行
[StructLayout(LayoutKind.Sequential, Pack = 4)]//出错
public struct CMD_GR_FruitionError {
    public uint dwErrorID;        //错误代码
};
/// <summary>
/// Only byte fields: 34 + 1 = 35 bytes with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]//主动
public struct CMD_GR_FruitionInfo {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
    public byte[] szFinishedTime;
    public byte cbFruitionId;
};
#endregion

#region CMD_GR_GainmError  //士气激励出错
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_GainmError {
    public uint dwErrorID;        //错误代码
};
#endregion

#region CMD_GR_GainmTime  //士气激励
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_GainmTime {
    public uint dwTime;        //时间，修改了给定更短的时间。如果免费则cd==0
};
#endregion

#region CMD_GR_GameNotice   //游戏公告1
/// <summary>
/// Only byte fields: 512 + 1 = 513 bytes.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 4 )]
public struct CMD_GR_GameNotice {
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 512 )]
    public byte[] cbContent;        //内容,以\0结尾
    public byte cbType;        //公告类型
};
#endregion

#region CMD_GR_ACTGiftBack1

/// <summary>
/// No attribute, so the layout is default sequential; its one 512-byte block makes the whole
/// struct.
/// </summary>
internal struct CMD_GR_ACTGiftBack1  {      
    [ MarshalAs( UnmanagedType.ByValArray, SizeConst = 512 )]
    public byte[] GiftInfo;
};
#endregion

#region CMD_GR_ActivityError
/// <summary>
/// Only byte fields: 1 + 1 + 28 + 1 = 31 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_ActivityError{
    public byte cbErrorCode;
    public byte cbActivityPoints;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
    public byte[] activitySave;
    public byte cbTokenCnt;
};
#endregion

#region CMD_GR_AppendBuildsockError
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CMD_GR_AppendBuildsockError {
    public uint dwErrorCode;        //错误代码
}
#endregion

// ---------------------- END user data  cmd  -----------------------



#endregion
