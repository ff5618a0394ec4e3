/// <summary>
/// Three send modes numbered 0 to 2: resend, write and customer service.
/// </summary>
public enum EMIIL_SEND_TYPE
{
	RESEND			= 0,
	WRITE			= 1,
	CUSTEMSERVICE	= 2,
}
