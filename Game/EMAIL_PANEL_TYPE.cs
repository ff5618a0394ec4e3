public enum EMAIL_PANEL_TYPE
{
	USER					= 0,	//玩家邮件面板
	SYSTEM					= 1,	//系统邮件面板
	CUSTERM_SERVICE_BUG		= 2,	//客服邮件面板 - bug 建议
	CUSTERM_SERVICE_REPORT	= 3,	//客服邮件面板 - 举报
	CUSTERM_SERVICE_PROPOSAL= 4,	//客服邮件面板 - 建议
	CUSTERM_SERVICE_OTHER   = 5,    //客服邮件面板 - 其他
	/// <summary>
	/// 6 is unused. Values 7 to 9 mark state changes rather than panels.
	/// </summary>
	SAVE					= 7,	//保存到本类型的 仅仅用于状态改变
	DELETE					= 8,	//同上
    ALL                     = 9,    //同上
}
