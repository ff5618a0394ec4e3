/// <summary>
/// 新手引导提示文字，TaskRemind.GetTaskText按它选文字。各值只需互不相同
/// </summary>
public enum TASK_TEXT
{
    //英雄升级
    UserLevel_One,
    UserLevel_Two,
    UserLevel_Three,
    UserLevel_Four,
    //技能
    Skill_One,
    Skill_Two,
    Skill_Three,
    Skill_Four,
    //装备
    Equip_One,
    Equip_Two,
    Equip_Three,
    Equip_Four,
    //迁城
    JoinCity_One,
    JoinCity_Two,
    JoinCity_Three,
    JoinCity_Four,
    JoinCity_Five,
    //商店
    Ship_One,
    Ship_Two,
    Ship_Three,
    Ship_Four,
    Ship_Five,
    //镶嵌
    Geminla_One,
    Geminla_Two,
    Geminla_Three,
    Geminla_Four,
    Geminla_Five,
    //选择国家
    SelectWorld_One,
    SelectWorld_Wei,
    SelectWorld_Shu,
    SelectWorld_Wu,
    SelectWorld_Two,
}
