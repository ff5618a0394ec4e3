/*
 * One unsigned 32-bit remaining-cooldown value from the server's reply.
 */
using System.Runtime.InteropServices;

//军团战CD，服务器返回
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct ZZ_CD
{
    public uint zhengzhanCD;    //剩余的CD时间
}
