/// <summary>
/// Numbers item and button actions with explicit values that are not in declaration order, so a new
/// member needs a value checked against the whole list.
/// </summary>
public enum ITEMSAVE_ITEM_TYPE
{
	ITEM_EQUIP		= 0,

	ITEM_ITEM		= 1,

	/// <summary>
	/// Value 23 sits out of order here; the run from ITEM_ZHENGZHAN resumes at 2 and climbs to 22.
	/// </summary>
	ITEM_UPDATE		= 23,
    
    ITEM_UPDATE_MONEY = 27,

	ITEM_ZHENGZHAN = 2,

	ITEM_INBTN		= 3,

	ITEM_TIAOZHENG	= 4,

	ITEM_JINGONG	= 5,

	ITEM_GONGLUE	= 6,

	ITEM_CREATEDUIWU = 7,

	ITEM_LIKAIDUIWU = 8,

	ITEM_JIESANDUIWU = 9,

	ITEM_FUBEN_RADIOBTN = 10,

	ITEM_BUCHONG_HP = 11,
	
	ITEM_BUCHONG_MP = 12,

	ITEM_JIARUDUIWU = 13,

	ITEM_KAIZHAN = 14,

	ITEM_READY = 15,

	ITEM_TIREN = 16,

	ITEM_GERENSAI = 17,

	ITEM_TIAOZHAN = 18,

	ITEM_SEEZHANBAO = 19,

	ITEM_REPLAY = 20,

    ITEM_QUEDING = 21,

    ITEM_CLOSE = 22,

    /// <summary>
    /// No member takes 26, while 24, 25 and 27 are assigned.
    /// </summary>
    ITEM_BACKJINGONG    = 24,

    ITEM_SEEGONGLUE = 25,

    ITEM_BG_CLOSE = 28,

    ITEM_BG_HELP_BACK_FB    = 29,

    ITEM_BG_HELP_BACK_GK    = 30,

    ITEM_QINGCHU_CD_BRING = 31,     //战斗-清除CD-立即清除
    ITEM_QINGCHU_CD_QUEDING = 32,   //战斗-清除CD-确定按钮
    ITEM_QINGCHU_CD_QUXIAO = 33,    //战斗-清除CD-取消按钮

    ITEM_LOSENOTE_CLOSE = 34,           //战报界面-关闭按钮
    ITEM_USERTASK_RESULT_QUEDING = 35, //经验界面-确定按钮
    ITEM_LOSENOTE_ZHANGBEI = 36,   //战报界面-战报按钮
	ITEM_LOSENOTE_XIANGQIAN = 37,  //战报界面-装备按钮
	ITEM_LOSENOTE_SHENGJI = 38,   //战报界面-升级按钮
	ITEM_LOSENOTE_JINENG = 39,   //战报界面-技能按钮
	ITEM_LOSENOTE_ZHUANJING = 40,   //战报界面-专精按钮
	ITEM_LOSENOTE_TIANFU = 41,   //战报界面-天赋按钮

    ITEM_HD_CLOSEBTN = 42,
    ITEM_HD_HUODONG = 43,
    ITEM_HD_HUODONGJIANGLI = 44,
    ITEM_HD_HAOYOUJIANGLI = 45,
    ITEM_HD_ZHUANPAN = 46,
    /// <summary>
    /// These four implicit members continue from 46, so they take 47, 48, 49 and 50.
    /// </summary>
    ITEM_HD_HUODONGJIANGLI_LINGQU,
    ITEM_HD_HAOYOUJIANGLI_LINGQU,
    ITEM_HD_HAOYOUJIANGLI_QUEDING,
    ITEM_HD_ZHUANPAN_KAISHI
}
