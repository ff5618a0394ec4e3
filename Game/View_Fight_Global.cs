/*
 * Global state for the fight view that maps creation and end messages to background actions. The
 * three creation messages each set up one background variant and then show both the background and
 * its frame. The upgrade and end-of-fight messages both call ShiFangBg, the death message calls
 * Des, and any other message goes to the base State.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class View_Fight_Global : State<View_Fight> {

    private static View_Fight_Global m_instance;

    public static View_Fight_Global Instance() {
        if (m_instance == null) {
            m_instance = new View_Fight_Global();
        }
        return m_instance;
    }

    public override void Enter(View_Fight entityType) {
        base.Enter(entityType);
    }

    ///<summary>
    /// 更新执行方法
    ///</summary>
    /// <param name="entityType">Entity type.实体类型</param>
    public override void Execute(View_Fight entityType) {
        base.Execute(entityType);
    }

    public override void Exit(View_Fight entityType) {
        base.Exit(entityType);
    }

    ///<summary>
    ///消息响应处理
    ///</summary>
    ///<param name="entityType "></param>
    public override bool OnMessage(View_Fight entityType, Telegram telegram) {
        if (telegram.Msg == (int)MESSAGE_TYPE.MSG_CREAT_WILD_MON_BOSS) {      //怪物-镜像野外怪物boss
            // The payload must be a boxed int, since unboxing any other type throws
            // InvalidCastException.
            int bgid = (int)telegram._BehaObj;
            entityType.SetBg_1(bgid);
            entityType.bg.gameObject.active = true;
            entityType.bg_frame.gameObject.active = true;
            return true;
        }

        if (telegram.Msg == (int)MESSAGE_TYPE.MSG_CREAT_PLAYER) {      //玩家-镜像玩家
            entityType.SetBg_2();
            entityType.bg.gameObject.active = true;
            entityType.bg_frame.gameObject.active = true;
            return true;
        }

        if (telegram.Msg == (int)MESSAGE_TYPE.MSG_CREAT_WILD_MON) {	    //怪物-镜像野外怪物
            entityType.SetBg_3();
            entityType.bg.gameObject.active = true;
            entityType.bg_frame.gameObject.active = true;
            return true;
        }

        // Shares its handler with the end-of-fight message at the bottom of this method.
        if (telegram.Msg == (int)MESSAGE_TYPE.MSG_CREAT_UPGRAGE) {		   //升级提示
            entityType.ShiFangBg();
            return true;
        }

        // Only this message calls Des; the other handled messages either show the background or
        // call ShiFangBg.
        if (telegram.Msg == (int)MESSAGE_TYPE.MSG_CREAT_DIE) {		   //死亡
            entityType.Des();
            return true;
        }
        if (telegram.Msg == (int)MESSAGE_TYPE.MSG_CREAT_FINISHDIZZ) {		   //战斗结束花屏
            entityType.ShiFangBg();
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
