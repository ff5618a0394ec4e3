/// <summary>
/// 小关卡界面（ZZXiao）的panelType，只在ZZXiao里比较，取不冲突的值
/// </summary>
public enum ZZX_EventType
{
    /// <summary>
    /// The values must stay distinct, because ZZXiao tells the events apart by them.
    /// </summary>
    ZZ_Xiao_FuBen_Come_Out = 1,
    ZZ_Xiao_FuBen_Come_Back = 2,
    ZZ_Xiao_Went_Off = 3,
}
