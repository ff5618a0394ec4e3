/// <summary>
/// 界面面板号
/// </summary>
public enum UIMessage
{
    UL_TAKE_GIFT_TIP = 27,  //好礼提示面板，Gift_DbUser关闭 {27}
}
