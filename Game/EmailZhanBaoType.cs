/// <summary>
/// Two report kinds valued 1 and 2; the default value 0 has no name.
/// </summary>
public enum EmailZhanBaoType
{
	ChiBiTeam	= 1,
	Gongcheng	= 2,
}
