/*
 * Three 16-bit values for table, chair and stage, six bytes in sequence.
 */
using System;
#region CMD_GR_UserSitReq
public struct CMD_GR_UserSitReq
{
    //Task pvp
    public UInt16 wTableID;      
    public UInt16 wChairID;
    //dupl
    public UInt16 dwStageID;
}
#endregion
