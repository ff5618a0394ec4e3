/// <summary>
/// Four mail states 0 to 3; NO_READ, LOCK and DELE are aliases sharing the values 0, 2 and 3.
/// </summary>
public enum EMAIL_STATE
{
	NOREAD	= 0,
	YESREAD	= 1,
	SAVE	= 2,
	DELETE	= 3,

	//Email_Global的操作成功分支按cmd_gr_emailstate.cbState选择，该值由Email用READ_TYPE设置
	NO_READ	= NOREAD,
	LOCK	= SAVE,		//saveEmailDel设READ_TYPE.READTYPE_SAVE
	DELE	= DELETE,	//deleteEmailDel设READ_TYPE.READTYPE_DELETE
}
