/// <summary>
/// Ten values 1 to 10, named like CMD_GR_ItemInf's socket fields; 0 has no name.
/// </summary>
public enum GEMINLA_SLOT_TYPE
{
	byteSock1 = 1,
	byteSock2,
	byteSock3,
	byteSock4,
	byteSock5,
	byteSock6,
	byteSock7,
	byteSock8,
	byteSock9,
	byteSock10,
}
