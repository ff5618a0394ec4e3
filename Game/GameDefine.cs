/// <summary>
/// 游戏定义
/// </summary>
public class GameDefine
{
    /// <summary>
    /// 天赋图片序号：图片 (职业-1)*5+1+序号 就是天赋ID，天赋ID 2、3、4（每职业加5）对应序号1、2、3，
    /// 亮和暗用同一张图
    /// </summary>
    public enum UISPRITE
    {
        UNACTIVE_SPRITE_1 = 1,
        UNACTIVE_SPRITE_2 = 2,
        UNACTIVE_SPRITE_3 = 3,
        /// <summary>
        /// The active members share values with the inactive ones, so a switch cannot have case
        /// labels for both, and Enum.ToString may return either name.
        /// </summary>
        ACTIVE_SPRITE_1 = UNACTIVE_SPRITE_1,
        ACTIVE_SPRITE_2 = UNACTIVE_SPRITE_2,
        ACTIVE_SPRITE_3 = UNACTIVE_SPRITE_3,
    }

    /// <summary>
    /// 城池号（cbCityNumber）。新手城池是0、1、2（不能PVP），正好是不显示国徽的三个；
    /// 其余按源码次序往后排，15是赤壁（WrodCityBtnsDelegate），没有国家
    /// </summary>
    public enum USER_CITY_SIDE
    {
        /// <summary>
        /// Values run 0 to 15 without gaps, so any valid cbCityNumber can be cast straight to this
        /// enum.
        /// </summary>
        CITY_SIDE_WEI = 0,
        CITY_SIDE_SHU = 1,
        CITY_SIDE_WU = 2,
        CITY_SIDE_JIN = 3,
        CITY_SIDE_QI = 4,
        CITY_SIDE_CHU = 5,
        CITY_SIDE_YAN = 6,
        CITY_SIDE_HAN = 7,
        CITY_SIDE_ZHAO = 8,
        CITY_SIDE_WEI1 = 9,
        CITY_SIDE_QIN = 10,
        CITY_SIDE_KUNLUN = 11,
        CITY_SIDE_TAYAN = 12,
        CITY_SIDE_RULAI = 13,
        CITY_SIDE_USW = 14,
        CITY_SIDE_NOCONTTY = 15,
    }
}
