/// <summary>
/// 数据表同步消息, 发给实体13(UpdateDataBase)。服务器回包(Package_*, BeginUpdate)的消息号就是它的子命令号, 与SUB_GR_DATABASE相同
/// </summary>
public enum GameMessage
{
	/// <summary>
	/// 1000 lies outside 100-150, so it never equals a server sub-command.
	/// </summary>
	DataBase_UpdateData_Global = 1000,				//开始检测数据表版本, UpdataDataBaseBar发送
	/// <summary>
	/// Values 100-150 are compared directly with the reply's sub-command. None may be renumbered on
	/// only one side.
	/// </summary>
	DataBase_UpdateData_Global_Package_1 = 100,		//服务器的数据表版本, SUB_GR_DATABASE_INFO

	DataBase_UpdateData_Global_Package_2 = 101,		//DT_TskInf 的一行
	DataBase_UpdateData_Global_Package_3 = 102,		//DT_DlyTskInf 的一行
	DataBase_UpdateData_Global_Package_4 = 103,		//DT_AchvmntTskInf 的一行
	DataBase_UpdateData_Global_Package_5 = 104,		//DT_CmpltTpInf 的一行
	DataBase_UpdateData_Global_Package_6 = 105,		//DT_EqpmntInf 的一行
	DataBase_UpdateData_Global_Package_7 = 106,		//DT_Occupation 的一行
	DataBase_UpdateData_Global_Package_8 = 107,		//DT_Talent 的一行
	DataBase_UpdateData_Global_Package_9 = 108,		//DT_SkllDtl 的一行
	DataBase_UpdateData_Global_Package_10 = 109,	//DT_LvlPrprtyDtl 的一行
	DataBase_UpdateData_Global_Package_11 = 110,	//DT_AILvlPrprtyDtl 的一行

	/// <summary>
	/// There is no Package_12. From here on the name suffix is value minus 98 (111 is _13), not
	/// value minus 99 as above.
	/// </summary>
	DataBase_UpdateData_Global_Package_13 = 111,	//DT_DngnsInf 的一行
	DataBase_UpdateData_Global_Package_14 = 112,	//DT_CstmsPssInf 的一行
	DataBase_UpdateData_Global_Package_15 = 113,	//DT_CDInf 的一行
	DataBase_UpdateData_Global_Package_16 = 114,	//DT_GftInf 的一行
	DataBase_UpdateData_Global_Package_17 = 115,	//DT_MnsnInf 的一行
	DataBase_UpdateData_Global_Package_18 = 116,	//DT_TrsyInf 的一行
	DataBase_UpdateData_Global_Package_19 = 117,	//DT_CllgInf 的一行
	DataBase_UpdateData_Global_Package_20 = 118,	//DT_ArnInf 的一行
	DataBase_UpdateData_Global_Package_21 = 119,	//DT_StrInf 的一行
	DataBase_UpdateData_Global_Package_22 = 120,	//DT_MarketInf 的一行
	DataBase_UpdateData_Global_Package_23 = 121,	//DT_Altinf 的一行
	DataBase_UpdateData_Global_Package_24 = 122,	//DT_RpttnInf 的一行
	DataBase_UpdateData_Global_Package_25 = 123,	//DT_GvrnmntInf 的一行
	DataBase_UpdateData_Global_Package_26 = 124,	//DT_ThWldInf 的一行
	DataBase_UpdateData_Global_Package_27 = 125,	//DT_WrhsInf 的一行
	DataBase_UpdateData_Global_Package_28 = 126,	//DT_BldInf 的一行
	DataBase_UpdateData_Global_Package_29 = 127,	//DT_UseGold 的一行

	/// <summary>
	/// 150 comes after a table's rows and closes that table. It does not start one.
	/// </summary>
	DataBase_UpdateData_Global_BeginUpdate = 150,		//一个表的数据接收完毕, SUB_GR_DATABASE_END
}
