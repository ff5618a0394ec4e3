/// <summary>
/// UpdataViewUser {类型, 操作, 数量} 的类型，UpdataViewItem.ViewUpdataUser按它选择
/// 0..6、8、9由各处字面调用固定（Gift_DbUser.cs:79-107, Activity_Global.cs:100-135, CreateName_FSM.cs:81）
/// </summary>
public enum UPDATAVIEWTYPE
{
    /// <summary>
    /// 0-6, 8 and 9 must not change, because callers pass them as literals.
    /// </summary>
    energy = 0,         //能量
    food = 1,           //粮草
    gold = 2,           //金币
    honor = 3,          //荣誉
    magic = 4,          //魔法
    silver = 5,         //银币
    vigor = 6,          //精力
    govlevel = 7,       //官职等级（没有字面调用，取未用的值）
    exp = 8,            //经验
    guanzhi = 9,        //官职颜色 {9,-1,-1}
    GuanZhiGOVNAME = 10,//官职名称（没有字面调用，取未用的值）
}
