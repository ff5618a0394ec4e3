/*
 * Groups maximum and current HP and MP, a talent byte and four skill values, all 32-bit except the
 * byte.
 */
using System;
#region CMD_GR_HPMPNeedInfo
public struct CMD_GR_HPMPNeedInfo
{
    public UInt32 tophp;
    public UInt32 hp;
    public UInt32 topmp;
    public UInt32 mp;
    public byte talent;
    public UInt32 skill1;
    public UInt32 skill2;
    public UInt32 skill3;
    public UInt32 skill4;   
}
#endregion
