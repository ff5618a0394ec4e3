/// <summary>
/// 建筑队列/CD的服务器回复（SUB_GR_CD）
/// </summary>
public enum _FSM_MESSAGE
{
    _FSM_MESSAGE_SERVER_BACK = (int)SUB_GR_CD.SUB_GR_CD_INFO,
}
