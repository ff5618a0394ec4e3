/// <summary>
/// 声望、修炼、官职的子命令。回复的消息号是MDM_GR_USER_ACT_NEW加上偏移，即SUB_GR_REPUTE等表里的100、101、102
/// </summary>
public class CMD_GameServer
{
    /// <summary>
    /// A reply's number is this base plus the result code, e.g. SUB_GR_TRAINING_ERROR 1 arrives as
    /// 101.
    /// </summary>
    public const int MDM_GR_USER_ACT_NEW = 100;

    //Repute.cs的CmdToServer(2)；回复100+2=102，即SUB_GR_REPUTE_INFO_S
    public const int SUB_GR_REPUTE_INFO = 2;
    /// <summary>
    /// The result offsets are shared by repute, training and government: 0 means success and 1
    /// means error in each group.
    /// </summary>
    public const int SUB_GR_REPUTE_SUCCESS = 0;
    public const int SUB_GR_REPUTE_ERROR = 1;

    //修炼只有一个请求，源码里没有它的值，与其它界面的请求一样取1
    public const int SUB_GR_TRAINING = 1;
    public const int SUB_GR_TRAINING_SUCCESS = 0;
    public const int SUB_GR_TRAINING_ERROR = 1;

    //SUB_GR_GOVENMENTUP：成功100，失败101
    public const int SUB_GR_GOVENMENT_UP_SUCCESS = 0;
    public const int SUB_GR_GOVENMENT_UP_ERROR = 1;

    //以下错误码源码里没有它们的值，取不冲突的值（声望的1在Repute_State里写成了字面量）
    public const int CMD_COMMON_GR_REPUTE_NO_SUCH_ID = 2;
    public const int CMD_COMMON_GR_REPUTE_DB_NOT = 3;
    public const int CMD_COMMON_GR_REPUTE_FULL = 4;
    public const int CMD_COMMON_GR_REPUTE_OTHER = 9;

    /// <summary>
    /// Training errors run from 1 upward and jump to 9 for the catch-all, like the other groups.
    /// </summary>
    public const int CMD_COMMON_GR_TRAINING_ERROR_NO_FREE_ENERGY = 1;
    public const int CMD_COMMON_GR_TRAINING_ERROR_NO_ENOUGH_LEVEL_PRACTICE_TIME = 2;
    public const int CMD_COMMON_GR_TRAINING_ERROR_LEVEL_FULL = 3;
    public const int CMD_COMMON_GR_TRAINING_ERROR_ARN_LIMITED = 4;
    public const int CMD_COMMON_GR_TRAINING_ERROR_OTHER = 9;

    public const int CMD_COMMON_UP_GOVERNMENT_ERROR_NO_ENOUGH_GLORY = 1;
    public const int CMD_COMMON_UP_GOVERNMENT_ERROR_BUILDING_LIMIT = 2;
    public const int CMD_COMMON_UP_GOVERNMENT_ERROR_TARGET = 3;
    public const int CMD_COMMON_UP_GOVERNMENT_ERROR_OTHER = 9;
}
