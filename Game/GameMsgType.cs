/// <summary>
/// 游戏消息的接收实体
/// </summary>
public enum GameMsgType
{
    eGameMsgNewUserGuide = 618,         //新手引导 NewUserTask.SetID(618)
}
