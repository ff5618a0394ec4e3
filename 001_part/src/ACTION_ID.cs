/// <summary>
/// 战斗服务器（主命令230）的请求子命令（SUB_GR_BATTLE）
/// </summary>
public enum ACTION_ID
{
    ACTION_ID_CMD_CHANGED = 23,
}
