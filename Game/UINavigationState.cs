/// <summary>
/// 新手引导实体（618）和它的附加值-1，与别处发618的调用相同
/// </summary>
public enum UINavigationState
{
    /// <summary>
    /// This must equal the ID the new-player guide entity registers with.
    /// </summary>
    UINavigationState_MainBuildingLayerState_Netsuccess = 618,
    UINavigationState_Error = -1,
}
