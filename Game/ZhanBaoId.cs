/*
 * Wraps one unsigned 32-bit report ID sent to the server.
 */
using System.Runtime.InteropServices;

//战报ID，看战报、看攻略时发给服务器
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct ZhanBaoId
{
    public uint zhanbaoId;
}
