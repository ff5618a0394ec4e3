/// <summary>
/// 大关卡界面（ZZDa）的panelType，只在ZZDa里比较，取一个值
/// </summary>
public enum ZZDa_EventType
{
    ZZDa_EventType_QianWang = 1,
}
