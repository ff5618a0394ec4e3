/*
 * Describes a private chat between two players: the sender part repeats CMD_GR_UserChat without
 * its channel byte, and the target part adds an id, a 64-byte account block, a 32-byte name,
 * country and city; the whole marshals to 152 bytes.
 */
using System;
using System.Runtime.InteropServices;
#region CMD_GR_Wisper
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
public struct CMD_GR_Wisper
{
    // 发言者
    public ushort wChatLength;              // 消息长度
    public uint crFontColor;                // 消息颜色
    public uint dwSendUserID;               // 发言玩家id
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szSendPlayerName;         // 发言玩家昵称
    public byte cbSendCountry;              // 国家ID
    public byte cbSendCityNumber;
    public UInt16 wSendCityPos;

    // 被私聊者
    public uint dwTargetUserID;             // 被私聊玩家id
    /// <summary>
    /// This block starts at offset 52, right after the target id.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] szTargetAccounts;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] szTargetPlayerName;       // 被私聊玩家昵称
    public byte cbTargetCountry;            // 被私聊玩家国家ID
    public byte cbTargetCityNumber;
    public UInt16 wTargetCityPos;
    
}
#endregion
