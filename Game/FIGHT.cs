/*
 * Packed combat records with no padding: FIGHT is 12 bytes with a signed sit byte and three count
 * bytes, HITSAND is 5 bytes, and FightData groups a FIGHT with three arrays.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct FIGHT
{
    public sbyte sit;
    public byte psvcount;
    public byte bufcount;
    public byte numcount;
    public uint skillid;
    public int usermp;
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct FightData
{
    public FIGHT fight;
    public BUFFSAND[] buffSand;
    public HITSAND[] hitSand;
    public PSVSKILL[] psvSkill;
}
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct HITSAND
{
    public sbyte sit;
    public Int32 hitnum;
}
