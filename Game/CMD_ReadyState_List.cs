/// <summary>
/// 队员准备按钮的状态：DuiWuInfo_Global收到取消准备时设为0
/// </summary>
public enum CMD_ReadyState_List
{
    NotReady = 0,
}
