public enum DB_SUB_GETTOKEN_On360
{
    /// <summary>
    /// 360获取登陆信息
    /// </summary>
    DB_SUB_GETTOKEN_On360 = 240,
    /// <summary>
    /// 360获取登陆信息成功
    /// </summary>
    DB_SUB_GETTOKEN_On360_SUCCESS = 100,
    /// <summary>
    /// 360获取登陆信息失败
    /// </summary>
    DB_SUB_GETTOKEN_On360_ERROR,
    /// <summary>
    /// 360付费
    /// </summary>
    DB_SUB_PAYRESULT_On360 = 241,
    /// <summary>
    /// 360付费成功
    /// </summary>
    DB_SUB_PAYRESULT_On360_SUCCESS = 102,
}
