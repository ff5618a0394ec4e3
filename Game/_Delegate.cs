/// <summary>
/// View_Result_Bg发消息的接收实体
/// </summary>
public enum _Delegate
{
    //View_Fight：与FanPai.cs发239/16、239/17相同
    BattleReady = 239,
    //重播：战斗工厂(2006)的18
    BattleTypeStart = (int)MATCHINES_ID.FIGHT_FACTORY,
    //新手引导618处理1、2
    OnNewUserGuide = 618,
    //胜利后翻牌：FanPai(253)的1
    RequestZhengZhanState = 253,
}
