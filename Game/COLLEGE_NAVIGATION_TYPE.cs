/// <summary>
/// Names three navigation choices with explicit values 0, 1 and 2.
/// </summary>
public enum COLLEGE_NAVIGATION_TYPE
{
	JI_NENG		= 0,
	TIAN_FU		= 1,
	ZHUAN_SHU	= 2,
}
