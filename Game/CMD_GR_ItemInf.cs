/*
 * Describes one item: id, durability, bag slot, ten socket bytes and a seconds value; padding
 * after the sockets puts dwStandSecond at offset 20.
 */
using System;
#region
public struct CMD_GR_ItemInf
{
    public UInt32 dwItemId;
    public UInt16 wDurability;
    public byte byteBagPos;
    public byte byteSock1;
    public byte byteSock2;
    public byte byteSock3;
    public byte byteSock4;
    public byte byteSock5;
    public byte byteSock6;
    public byte byteSock7;
    public byte byteSock8;
    public byte byteSock9;
    public byte byteSock10;
    public uint dwStandSecond;
}

#endregion
