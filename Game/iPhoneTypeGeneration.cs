/// <summary>
/// 导航字典的键（ViewNavigation不读它），与其他导航数组的键0相同
/// </summary>
public enum iPhoneTypeGeneration
{
    UI_UNKNOW = 0,
}
