using System.Runtime.InteropServices;

//挑战的玩家ID，个人赛挑战和攻击世界玩家时发给服务器
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct TiaoZhanUserId
{
    /// <summary>
    /// Pack 4 with a single uint, so the struct is four bytes as sent.
    /// </summary>
    public uint userid;
}
