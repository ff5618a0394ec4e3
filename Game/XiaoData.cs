using System.Collections.Generic;

/// <summary>
/// 小关卡：ZZXiao点了一个副本后发给进攻攻略界面（236，消息2）的数据。
/// 是类，因为JinGongLue_Global用as取出来
/// </summary>
public class XiaoData
{
    public int xiaoId;                      //小关卡ID
    /// <summary>
    /// Not created here, so it stays null until the sender fills it.
    /// </summary>
    public Dictionary<int, byte> xiaoDic;   //本章节各关卡的星级
}
