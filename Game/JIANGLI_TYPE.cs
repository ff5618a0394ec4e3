public enum JIANGLI_TYPE
{
    /// <summary>
    /// Values 0 to 9 fixed explicitly, with SILVER at 0.
    /// </summary>
    RES_TYPE_SILVER = 0,	    //银两	 	
    RES_TYPE_FOOD = 1,	        //粮草
    RES_TYPE_MAGIC = 2,	        //法力
    RES_TYPE_ENERGY = 3,	    //精力
    RES_TYPE_STAMINA = 4,	    //体魄
    RES_TYPE_GLORY = 5,	        //声望
    RES_TYPE_EXPS = 6,	        //经验
    RES_TYPE_GOLD = 7,	        //爆点
    /// <summary>
    /// The last two members have no comments, and their numbers are 8 and 9.
    /// </summary>
    RES_TYPE_ACTIVITY = 8,
    RES_TYPE_FRUITION = 9,
}
