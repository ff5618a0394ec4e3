/// <summary>
/// 征战地图
/// </summary>
public class MapSys
{
    //每行关卡按钮的个数：ZZDa.cs同一循环里写的是i + 3
    public const int guanLanFubenItem3 = 3;
}
