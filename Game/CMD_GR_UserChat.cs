/*
 * Describes a chat sender and channel: length, colour, sender id, a 32-byte name, country, city
 * and channel byte; Pack 4 puts two padding bytes after wChatLength and rounds the block to 52
 * bytes.
 */
using System;
using System.Runtime.InteropServices;
#region
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_UserChat
{
    public ushort wChatLength;              //消息长度
    public UInt32 crFontColor;              //消息颜色
    public UInt32 dwSendUserID;             //发言玩家id
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szSendPlayerName;         //发言玩家昵称
    public byte cbSendCountry;              //国家ID
    public byte cbSendCityNumber;
    public UInt16 wSendCityPos;
    public byte cbSendChannel;                //发言频道（国家、私聊、世界公告等）
}
#endregion
