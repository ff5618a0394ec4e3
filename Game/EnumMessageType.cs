/// <summary>
/// 界面刷新实体3001的消息。UpdataUI和SaveUI与导航消息的6和7相同
/// </summary>
public enum EnumMessageType
{
    UpdataUserContry = 2,
    UpdataAudio = 3,
    UpdataUpBuildLevel = 5,
    /// <summary>
    /// 6 and 7 share numbers with navigation messages but go to entity 3001 instead.
    /// </summary>
    UpdataUI = 6,
    SaveUI = 7,
    /// <summary>
    /// The fixed message of UpdataViewUser.
    /// </summary>
    UpdataUserSkillMAE = 8,
}
