/// <summary>
/// Holds one skill entry's ids, name, level, learned flag, tuition, type, index and a JiNengItems
/// value as ordinary managed fields.
/// </summary>
public struct CollegeSkill 
{
   public int _skill_id;
   public int _skill_Talent;
   public string _skill_name;
   public int _skill_level;
   public bool _skill_leane;
   public int _skill_Tuition;
   public int _Skill_oldId;
   public int _skill_Draggable;
   public int _skill_type;
   public int _skill_index;
   public JiNengItems _jinengItems;
} 
