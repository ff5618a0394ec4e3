/*
 * Holds game-wide static data: the user record, created fresh in Awake, and the game-state
 * threshold.
 */
using UnityEngine;

public class GameDatas : MonoBehaviour {

    /// <summary> 用户信息</summary>
    public static tagServerUserData tServerUserData;

    /// <summary>
    /// 游戏状态标识，不大于此值，玩家不能交互
    /// </summary>
    public static SoState sGameState;

    void Awake()
    {
        tServerUserData = new tagServerUserData();
    }
}
