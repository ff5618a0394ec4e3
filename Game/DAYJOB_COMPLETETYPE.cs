
/// <summary>
/// Two enums: eight completion kinds numbered 0 to 7, and three states numbered 0 to 2.
/// </summary>
public enum DAYJOB_COMPLETETYPE
{
    PVP,
    PVE,
    FOOD,
    MAGIC,
    SHOP,
    WEAPON,
    REVENUE,
    GOLD
}

public enum DAYJOB_STATE_TYPE
{
    WAIT,
    BEGIN,
    END
}
