/// <summary>
/// 策略界面的面板号
/// </summary>
public enum OBJECT_NAME
{
    //策略面板：StrategyBtnDelegate把返回按钮的Data设为-1，ViewNavigation.MagicBackNavigation在-1时关闭{44}；
    //同一个值也是界面数据种类EnumClientDataType.Strategy
    ObjMove = 44,
    //来源中没有固定这些面板号，0不是任何面板
    ObjMagicMove = 0,
    ObjMagicHideEvent = 0,
    ObjMoveHideEvent = 0,
}
