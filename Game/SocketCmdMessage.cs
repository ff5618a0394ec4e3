/// <summary>
/// 网络消息：2000发送到服务器；2005让UpdateUser(11)连接选中的游戏服务器（Updata_User_FSM处理2005）
/// </summary>
public enum SocketCmdMessage
{
    SMT_CHILD = 2000,
    SMT_CONNECT_ROOM_SERVER = 2005,
}
