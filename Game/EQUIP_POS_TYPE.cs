/// <summary>
/// Seven equipment slots numbered 0 to 6, with OTHER at -1 outside that range.
/// </summary>
public enum EQUIP_POS_TYPE
{
	WUQI,
	TOUBU,
	XIONG,
	SHOU,
	JIAO,
	PIFENG,
	SHIPIN,
    OTHER = -1
}
