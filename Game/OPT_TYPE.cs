/// <summary>
/// 与REFURBISHUSER一起使用的操作，UPDATEOP的别名
/// </summary>
public enum OPT_TYPE
{
    OBTAIN = (int)UPDATEOP.ADD,          //获得
    DEFRAYAL = (int)UPDATEOP.MINUS,      //花费
}
