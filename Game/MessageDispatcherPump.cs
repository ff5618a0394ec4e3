/*
 * Each frame first drains SessionPool's received packets, then delivers the delayed messages whose
 * time has come.
 */
using UnityEngine;

/// <summary>
/// 每帧送达延时消息和网络收到的包，由MessageDispatcher创建，切换场景不销毁
/// </summary>
public class MessageDispatcherPump : MonoBehaviour
{
    void Update()
    {
        SessionPool.DispatchReceived();
        MessageDispatcher.Instance().DispatchDelayedMessages();
    }
}
