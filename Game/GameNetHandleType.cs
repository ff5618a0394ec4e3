/// <summary>
/// 清除CD和建筑升级的网络消息
/// </summary>
public class GameNetHandleType
{
    //CleanCd发送到服务器：网络实体1001
    public const int CleanCd_MsgType = 1001;

    /// <summary>
    /// 清除CD：2000发送到服务器，其余是服务器回复（SUB_GR_CLEANCD）
    /// </summary>
    public enum CleanCd_MsgState
    {
        /// <summary>
        /// 2000 is the same message number that ItemSave.CmdToServer dispatches to entity 1001 to
        /// send a package. The other two members mirror server subcommands, not local message
        /// numbers.
        /// </summary>
        State_Send_Package = 2000,
        State_Sucess_Clean = (int)SUB_GR_CLEANCD.SUB_GR_CLEANCD_SUCCESS,
        State_Error_Clean = (int)SUB_GR_CLEANCD.SUB_GR_CLEANCD_FAILD,
    }

    /// <summary>
    /// 建筑实体（16）的服务器回复（SUB_GR_BUILDING）
    /// </summary>
    public enum BuildingLevelUp_MsgState
    {
        /// <summary>
        /// Every member is cast from SUB_GR_BUILDING, so these numbers change with that table. Two
        /// subcommands sharing a value would make their names aliases, and a switch could then not
        /// list both.
        /// </summary>
        State_BuildingLevelUp_Success = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_SUCCESS,
        State_BuildingLevelUp_Error = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_ERROR,
        //每个包一条CMD_GR_BuildingAreaInfo
        State_MoveCity_Success_PathRecord = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA_INFO,
        //CMD_GR_BuildingUserInfo
        State_UserInfo_Result = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_INFO_USER,
        State_MoveCity_Success = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_MOVE_SUC,
        State_MoveCity_Error = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_MOVE_ERROR,
        //表里其余三个回复，哪个对哪个源码里没有写明
        State_MoveCity_Error_PathRecord = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_INFO_USER_E,
        /// <summary>
        /// Both are cast from server subcommands like the rest; only the pairing between names and
        /// replies is left open here.
        /// </summary>
        State_MoveCity_Error_AreaPathRecord = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA_INFO_E,
        State_MoveCity_Success_PathRecord_State_End = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_AREA_INFO_END,
        //试炼谷升级后UpdataViewItem发来的999（客户端自行更新ui）
        State_Active_Button = (int)SUB_GR_BUILDING.SUB_GR_BUILDING_UPDATE,
    }
}
