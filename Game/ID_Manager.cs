/// <summary>
/// 实体ID。SERVER是网络实体1001；其余是服务器的主命令，源码里没有它们的值，取没有用过的ID
/// </summary>
public class ID_Manager
{
    public enum ID
    {
        /// <summary>
        /// Same number as the literal 1001 that ItemSave.CmdToServer dispatches its request
        /// packages to.
        /// </summary>
        SERVER = 1001,
        CLU_GETPAY = 109,
        CLU_TRANSACTION = 110,
        CLU_RE_EQUIP = 111,
    }
}
