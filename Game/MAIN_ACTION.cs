/// <summary>
/// 攻略返回时发给进攻界面（236）的消息：与TongYong.cs发236/22相同，让它重新挂上按钮
/// </summary>
public class MAIN_ACTION
{
    /// <summary>
    /// Follows MessageType.BTNADDLINSTER, which is 22; changing that member changes this too.
    /// </summary>
    public const int GONGLUE_BACK = (int)MessageType.BTNADDLINSTER;
}
