/// <summary>
/// Values count up from IDENT_REVENUE at 4000, so START is 4009, UPDATA 4010 and IDLE 4011.
/// </summary>
public enum TDCOUNTDOWN // 倒计时起止状态
{    
	IDENT_REVENUE = 4000,
	IDENT_TRAINING,
	
	IDENT3,
	IDENT4,
	IDENT5,
	IDENT6,
	IDENT7,
	IDENT8,
	IDENT9,
	
	START,
	UPDATA,
	IDLE
}
