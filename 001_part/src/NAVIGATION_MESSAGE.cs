/// <summary>
/// 界面导航消息：发给导航实体3000或界面刷新实体3001的消息号
/// </summary>
public enum NAVIGATION_MESSAGE
{
}
