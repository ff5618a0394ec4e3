public enum INPUT_ERROR
{
    /// <summary>
    /// 0 means success. The error values run 1 to 5 implicitly, so order matters.
    /// </summary>
    SUCESS = 0,		// 正确		
    NULL,			// 输入为空
    USER_FORMAT,	// 帐号输入非法
    PWD_FORMAT,		// 密码输入非法
    USER_SIZE,	    // 帐号输入位数非法
    PWD_SIZE		// 密码输入位数非法
}
