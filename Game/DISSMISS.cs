/// <summary>
/// 导航字典的键，导航实体不看键；同其他界面的 _DissMiss.Add(0, ...)
/// </summary>
public enum DISSMISS
{
    DISS_PAW = 0,
}
