/// <summary>
/// 官邸信息的刷新点
/// </summary>
public enum e_UPDATA_HALL_POINT
{
    P_REVENUE = (int)EnumClientDataType.UserZhengShui,   //征税信息，Revenue.2刷新同一界面时发 {4}
}
