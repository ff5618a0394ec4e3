/// <summary>
/// PVP类型
/// </summary>
public class CMDPVPClientCode
{
    public enum PVPTYPE
    {
        //挑战玩家：ZhengZhan_Global的征战冷却对pvp_type == 1只弹对话框（关卡是2）
        PVP_PLAYER = 1,
    }
}
