/// <summary>
/// 导航字典的键，导航实体不看键；同其他界面的 _BringIn.Add(0, ...)
/// </summary>
public enum BRING_IN
{
    BBT_IN_PAW = 0,
}
