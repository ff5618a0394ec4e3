/// <summary>
/// 组队：CreateDuWu和FuBenMiaoShu的消息7带小关卡ID
/// </summary>
public class EZTEAM_ACTION
{
    public const int SHOW = 7;
}
