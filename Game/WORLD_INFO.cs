/// <summary>
/// 世界地图上一座城池：ViewWorldUpdate从DT_WorldInf读出，存在城池按钮的Data里
/// </summary>
public class WORLD_INFO
{
    public int ID;          //城池编号
    public int Level;       //等级限制
    /// <summary>
    /// 0 is not a country, so check for it before using CountryId in lookups.
    /// </summary>
    public int CountryId;   //属于哪个国家，0表示没有国家
}
