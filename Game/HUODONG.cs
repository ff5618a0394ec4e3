/// <summary>
/// Three values: FRAME_LOCK is 1, then FRAME_UNLOCK 2 and ZHUANPAN_INIT 3.
/// </summary>
public enum HUODONG
{ 
    //激活好友领取相关操作
    FRAME_LOCK = 1,
    FRAME_UNLOCK,
    ZHUANPAN_INIT
}
