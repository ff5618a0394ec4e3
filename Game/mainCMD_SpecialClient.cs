/// <summary>
/// 实体ID（服务器主命令）
/// </summary>
public enum mainCMD_SpecialClient
{
    //建筑队列/CD(BuildingCd)，源码里没有它的值，取没有用过的ID
    MDM_GR_Windows = 403,
}
