/// <summary>
/// 导航字典的键，导航实体不看键；同其他界面的 _BringInBack.Add(0, ...)
/// </summary>
public enum BRING_IN_BACK
{
    BBT_IN_BACK_PAW = 0,
}
