/*
 * Carries a player's state snapshot: identity, level, resource counters, embedded building and
 * mission records, city placement, tactics and progress values, in one sequential Pack 4 block.
 */
using System;
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_LogonSuccess
{

    public UInt32 dwUserID;
    /// <summary>
    /// The name is a fixed 32-byte inline block rather than a pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szPlayerName;
    public UInt32 dwLevel;
    public byte cbOccupation;
    public UInt32 dwGolds;                  //爆点
    public UInt32 dwSilvers;                 //银票
    public UInt32 dwFoods;              //干粮
    public UInt32 dwMagicPoints;            //法力值
    public UInt32 dwEnergyPoints;               //精力值
    public UInt32 dwStaminaPoints;             //体魄值
    public UInt32 dwGloryPoints;                 //声望
    /// <summary>
    /// Embedded by value, so the size of tagBuildingInfo shifts the offset of every field after it;
    /// the same holds for the two mission records.
    /// </summary>
    public tagBuildingInfo buildingInfo;    //主玩家城市
    public byte cbTokenCount;               //兑换令持有总数
    public UInt32 tLastTakeTime;            //上一次征收时间
    public tagNormalMissionsSave normalMission;           //每日任务的通关记录
    public tagActivityMissionSave activityMission;
    public UInt32 dwEmail;                      //邮件数量 
    public byte cbTalentId;                   //天赋
    public byte cbCityNumber;
    public UInt16 wCityPos;
    public UInt32 dwMaxHp;
    public byte bTyro;                          //是否是学员
    /// <summary>
    /// Exactly three tactic bytes inline, the same count CMD_GR_RequestStrategy sends.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] tacties;                      //战术
    public byte cbGovenmentPos;
    /// <summary>
    /// These three ushorts repeat, in order, the fields of CMD_GR_TeachState.
    /// </summary>
    public ushort Isfinish;
    public ushort State;
    public ushort TCHnum1;
    public ushort wCurrentItemLvl;
    public byte HaveACTGift;
}
