/*
 * Reads one skill's rows from the local SQLite table DT_SkllDtl and writes its name, level, MP
 * cost, cooldown and description into a multi-text list, which is cleared first.
 */
using Mono.Data.Sqlite;

/// <summary>
/// 技能详细属性
/// </summary>
public partial class JiNengAttribute
{
    /// <summary>
    /// 在属性列表里显示技能的属性：名称，等级，消耗魔法，冷却时间，描述（DT_SkllDtl）。-1表示没有技能，只清空列表
    /// </summary>
    public void UpdateSkllAttribute(int id, SetContinatMul mulAttribute)
    {
        mulAttribute.clearList();
        if (id == -1)
            return;
        SqliteTransaction tr = ClientSqllite.db.SqlConnection().BeginTransaction();
        // The id is joined into the SQL text as a quoted string. Each matching row appends five
        // lines, so no match leaves the list empty and two matches repeat the block.
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + id + "'");
        tr.Commit();
        while (reader.Read())
        {
            // Each entry is a two-text array whose second text is empty; the bracketed prefix sets
            // the colour.
            mulAttribute.initMulTexts(new string[] { "[#ff9900]" + reader.GetString(reader.GetOrdinal("SkillName")), string.Empty }, null);
            mulAttribute.initMulTexts(new string[] { "[#ffffff]等级: " + reader.GetInt32(reader.GetOrdinal("SkillLevel")), string.Empty }, null);
            mulAttribute.initMulTexts(new string[] { "[#ffffff]消耗魔法: " + reader.GetInt32(reader.GetOrdinal("MPCost")), string.Empty }, null);
            mulAttribute.initMulTexts(new string[] { "[#ffffff]冷却时间: " + reader.GetInt32(reader.GetOrdinal("CDTime")), string.Empty }, null);
            mulAttribute.initMulTexts(new string[] { "[#00ff00]" + reader.GetString(reader.GetOrdinal("Describ")), string.Empty }, null);
        }
    }
}
