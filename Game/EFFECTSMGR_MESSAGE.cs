public enum EFFECTSMGR_MESSAGE
{
    /// <summary>
    /// Explicit values run 20 to 23. The later members take 24 to 27 implicitly.
    /// </summary>
    PALY_EFFECT_NIRVANA = 20,    //涅磐

    SHOW_SKILL_NAME_AND_LEVEL = 21,  //技能信息
    SHOW_RESULT = 22,   //闪避、空血、暴击等
  
    SHOW_HP_MP = 23, //气血减少
    SCREEN_BLACK,   //屏幕变黑
    SCREEN_SHOCK,
    SCREEN_WHITE,

    SHOW_BEHIT_EFFECT
}
