/*
 * Records one player's name, country, level, gains, item position, id, honor, shengwang, HP and
 * MP; padding after the country and item-position bytes brings it to 68 bytes.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
struct DB_GR_SAVE_TEAMSINGLE_MASSAGE2
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szPlayerName;
    //国家ID
    public byte cbCountry;
    //玩家等级
    public UInt16 w_PlayerLv;
    //获得钱
    public UInt32 dwGetthing;
    //获得威望
    public UInt32 dwGetenergy;
    //物品ID
    public byte cbItemPos;
    //玩家ID
    public uint dwUserId;
    public uint honor;
    public uint shengwang;
    //玩家血
    public uint userHp;
    //玩家魔
    public uint userMp;

}
