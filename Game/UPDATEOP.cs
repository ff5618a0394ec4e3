/// <summary>
/// UpdataViewUser {类型, 操作, 数量} 的操作：0加，1减（字面调用 {5,0,n} 获得、{5,1,n} 花费），其他值直接设置
/// </summary>
public enum UPDATEOP
{
    ADD = 0,
    MINUS = 1,
    SET = 2,            //只需不是0和1
}
