/// <summary>
/// 消息号：导航实体3000处理的五个消息，发给网络实体1001的发送消息，功勋收到的回复
/// </summary>
public class MsgType
{
    //导航实体3000（ViewNavigation_Global）：进入面板
    public const int ViewNavigation_View_DefaultTag = 0;
    //退出面板
    public const int ViewNavigation_RemoveAll_DefaultTag = 1;
    //初始化单选按钮组
    public const int ViewNavigation_RadioInit_DefaultTag = 4;
    //向后滑入面板，和界面刷新实体3001的UpdataUI相同
    public const int ViewNavigation_View_ShowTag = 6;
    //向前滑出面板，和界面刷新实体3001的SaveUI相同
    public const int ViewNavigation_remove_OnlyPanel_DefaultTag = 7;

    //发给网络实体1001，发送到服务器（同 DispatchMessage(0, ID(), 1001, 2000, ...)）
    public const int TO_SEND_SERVER_4004 = 2000;

    //功勋(203)收到的服务器回复子命令，源码里没有值，取互不相同的值
    public const int CMD_Collect_Receive = 1;
    /// <summary>
    /// Response is 2 and Response_Err is 3. A switch over these constants needs all four values to
    /// be distinct, since a repeated case value does not compile.
    /// </summary>
    public const int CMD_Collect_Response = 2;
    public const int CMD_Collect_Response_Err = 3;
    /// <summary>
    /// With Receive at 1 and Receive_Err at 4, these replies repeat RemoveAll (1) and RadioInit (4)
    /// above, so the number alone does not tell which is meant.
    /// </summary>
    public const int CMD_Collect_Receive_Err = 4;
}
