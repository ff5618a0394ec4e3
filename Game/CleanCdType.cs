/// <summary>
/// DT_UseGold的Id，CleanCd.getNum按它取金币数
/// </summary>
public enum CleanCdType
{
    ZHENGSHUI = 9,      //强征花费（Revenue、UpdataViewItem）
}
