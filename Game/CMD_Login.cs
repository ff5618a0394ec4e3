//
// CMD_Login.cs
// CMD COMMAND ( login )
//

using System.Collections;
using System.Runtime.InteropServices;

#region Structures

/// <summary>
/// No Pack value is given, unlike the other structs here, so the default sequential packing
/// applies. The byte after the uint is therefore followed by trailing padding.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagSkill
{
	public uint cbId;
	public byte cbLevel;
}

/// <summary>
/// Each ByValArray field marshals inline as a fixed block of SizeConst bytes. The struct's
/// unmanaged size therefore stays the same whatever text the arrays hold.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_TalentInfo
{
	public byte cbTalentId;
	public byte cbOccupationId;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
	public byte[] szTalentName;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 510)]
	public byte[] szTalentDescrib;
}
[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_WorldInfo
{
	public uint dwID;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
	public byte[] szName;
	public uint dwLevel;
	public uint dwCountryID;
}

/// <summary>
/// With Pack = 4, this struct's fields land at these offsets: dwId 0, szName 4, cbType 68, cbCount
/// 69, szInformation 70, cbStamina 326, cbEnergy 328, cbDropChance 332, cbDropCount 333,
/// equipmentInfo 334, cbMonsterNum 354, cbMonsterList 355, dwDuplicateID 376, szGradeDescription
/// 380. The total size is 444 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_StageInfo
{
	public uint dwId;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szName;
	public byte cbType;
	public byte cbCount;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
	public byte[] szInformation;
	public byte cbStamina;
	/// <summary>
	/// This field is a four-byte uint, so one padding byte after cbStamina (offset 326) moves it to
	/// offset 328.
	/// </summary>
	public uint cbEnergy;
	public byte cbDropChance;
	public byte cbDropCount;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
	public byte[] equipmentInfo;
	public byte cbMonsterNum;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
	public byte[] cbMonsterList;
	/// <summary>
	/// Alignment to 4 moves this field from offset 375 to 376.
	/// </summary>
	public uint dwDuplicateID;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	public byte[] szGradeDescription;
}

[StructLayout(LayoutKind.Sequential,Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_TreasuryInfo
{
	public uint dwLevel;
	public uint dwSilvers;
	public uint dwTimeCount;
	public uint dwGetNumber;
}


[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagData_UseGold
{
	public uint Id;
	public uint Num;
}
/// <summary>
/// Unlike the structs above, this one has no StructLayout attribute, and it holds arrays and
/// ArrayLists. Because it is a struct, a copy duplicates the value fields but shares those array
/// and list references with the original.
/// </summary>
public struct tagServerUserData
{
	public CMD_GR_CDInfo c_gr_cd;
	public CMD_GP_LogonSuccess c_gp_l;
	public tagGameServer tgs;
	public CMD_GR_LogonSuccess c_gr_l;
	public CMD_GR_RevenueSave	    c_gr_revenuesave;
	public CMD_GR_RevenueSuccess	c_gr_revenuesuccess;
	public CMD_GR_GovmentSave		c_gr_govmentsave;
	public CMD_GR_ArenaSave		c_gr_arenasave;
	public CMD_GR_ItemInf[]		c_gr_iteminf;
	public CMD_GR_TalentlInfo	c_gr_talentInfo;
	public ArrayList				c_gr_SkillInfo;
	public CMD_GR_SkillInfoEnd	c_gr_SkillInfoEnd;
	public CMD_GR_ATTRIBUTE		c_gr_attribute;
	public CMD_GR_DayJobListInfo cmd_gr_dayJobListInfo;
	public CMD_GR_FoodPriceChange cmd_gr_foodPriceChange;
	public TASK_TYPE_RESULT task_main_result;
	public CMD_GR_BuildingUserInfo cmd_gr_buildUserInfo;
	public CMD_GR_TrainingSuccess cmd_gr_trainingSucess;
	public CMD_GR_ReputeInfo   _cmd_gr_reputeInfoSave;
	public bool moveCityResult;
	public ArrayList taskStateCaches;
	public ArrayList taskInfoStateCaches;
	public CMD_GR_BagSpaceSave cmd_gr_BagSpceSave;
	public CMD_GR_TeachState   _CMD_GR_TeachState;
	public CMD_GR_HPMPNeedInfo _t_hpmp;
	public CMD_GP_LogonSuccess cgl_finish_sucess;
}
#endregion
