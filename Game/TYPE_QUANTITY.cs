/// <summary>
/// 与PERSON_DATA一起使用的操作，UPDATEOP的别名
/// </summary>
public enum TYPE_QUANTITY
{
    ADD_USE = (int)UPDATEOP.ADD,
    /// <summary>
    /// SUB_USE and SUB_USE_BUCKLE share one value, so a switch can only take one of them.
    /// </summary>
    SUB_USE = (int)UPDATEOP.MINUS,
    SUB_USE_BUCKLE = (int)UPDATEOP.MINUS,        //Repute_State："消耗10000银币"
    CHAGE = (int)UPDATEOP.SET,
}
