/// <summary>
/// 活跃任务的任务ID（DT_DlyTskInf.ID，Type为1的行），Activity.quickDelegate按它跳转
/// Activity.ViewUpdate对同一个ID写作字面：46 "变为魔法"与炼造相同；42、47 "关卡挑战"没通过第四章；
/// 43、50 "兽类竞技场"没开启。其余的值自选
/// </summary>
public enum ENUM_MISSION_TYPE
{
    /// <summary>
    /// Values must equal DT_DlyTskInf.ID; 42, 43, 46, 47 and 50 also appear as literals in
    /// Activity.ViewUpdate.
    /// </summary>
    DELEGATE = 40,                  //委托
    COMMAND = 41,                   //集结号令
    NORMAL_COPY = 42,               //关卡挑战
    SINGLE_CHALLENGE = 43,          //个人赛（竞技场）
    MARKET = 44,                    //市场调控
    FOOD_WAR = 45,                  //粮草战
    REFINE = 46,                    //炼造
    NIGHTMARE = 47,                 //恶梦（同样进入关卡）
    FIND_OLD_FRIEND = 48,           //寻找老友
    TWO_WORD = 49,                  //两个技能
    BUILDING_LEVEL = 50,            //英雄等级（修炼在竞技场）
    BUILDING_HOUSE_LEVEL = 51,      //建筑等级
    SINGLE_HORUS = 52,              //肉块交易
    SECRETARIAN = 53,               //兼职秘书
}
