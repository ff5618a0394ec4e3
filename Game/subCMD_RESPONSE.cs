/// <summary>
/// 建筑队列/CD窗口的面板ID
/// </summary>
public enum subCMD_RESPONSE
{
    //应等于ViewType.JianZhu_Duilie。刷新建筑队列的界面类型是42，
    //别的界面的面板ID与界面类型相同（49查看玩家、50镶嵌、54荣誉）
    SUB_GR_RESPONSE_BUILD_WINDOW = 42,
}
