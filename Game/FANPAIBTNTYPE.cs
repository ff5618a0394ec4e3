/// <summary>
/// Six button values, each named after its own number from 0 to 5.
/// </summary>
public enum FANPAIBTNTYPE
{
	FANPAI_0	= 0,
	FANPAI_1	= 1,
	FANPAI_2	= 2,
	FANPAI_3	= 3,
	FANPAI_4	= 4,
	FANPAI_5	= 5,
}
