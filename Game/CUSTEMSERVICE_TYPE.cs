/// <summary>
/// Values 2 to 5 equal the four customer-service entries of EMAIL_PANEL_TYPE.
/// </summary>
public enum CUSTEMSERVICE_TYPE
{
	BUG			= 2,
	JUBAO		= 3,
	JIANYI		= 4,
    QITA		= 5,
}
