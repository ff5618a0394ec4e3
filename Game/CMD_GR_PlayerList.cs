/*
 * Describes one player row: a 32-byte name, two 16-bit levels and five bytes; Pack 2 rounds its 41
 * bytes up to 42.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 2)]
public struct CMD_GR_PlayerList
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szPlayerName;
    public UInt16 w_PlayerLv;
    public UInt16 w_WpLv;
    public byte cb_HeroType;
    public byte cb_HeroTalent;
    public byte cb_HeroCountry;
    public byte cb_Ready;
    public byte cb_ChairId;
}
