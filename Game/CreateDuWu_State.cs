/*
 * Two singleton states for the CreateDuWu entity's state machine. The global state reacts to three
 * message ids and passes every other id to the base State. Id 7 stores the incoming stage id in
 * two static fields, id 5 loads a received data packet into the entity and refreshes its list, and
 * id 101 cancels and swaps navigation views. The idle state adds no behaviour and forwards every
 * call to the base.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using System;

/// <summary>
/// 创建队伍状态机
/// </summary>
public class CreateDuWu_Global : State<CreateDuWu>
{
    /// <summary>
    /// Created on the first Instance call with no locking; every caller shares this one object, so
    /// it keeps no per-entity data.
    /// </summary>
    private static CreateDuWu_Global m_instance;

    public CreateDuWu_Global()
        : base()
    {

    }
    public static CreateDuWu_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CreateDuWu_Global();
        }
        return m_instance;
    }

    /// <summary>
    /// 状态执行一次
    /// </summary>
    /// <param name="entityType"></param>
    public override void Enter(CreateDuWu entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 状态持续执行
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(CreateDuWu entityType)
    {
        base.Execute(entityType);
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="entityType"></param>
    public override void Exit(CreateDuWu entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 接受到状态机通知
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(CreateDuWu entityType, Telegram telegram)
    {
        //如果打开队伍创建界面
        if (telegram.Msg == 7)
        {
            // The payload must be a boxed Int32; any other type throws InvalidCastException when
            // unboxed.
            PublicBianLiang.xiaoguankaId = (Int32)telegram._BehaObj;//上一个小关卡的ID
            // Both static fields end up holding the same stage id.
            DuiWuInfo.xiaoGuanKaId = PublicBianLiang.xiaoguankaId;
            Zhengzhan.backType = BackType.Back_GK;
            return true;
        }
        //收到队伍数据，读取并刷新列表
        else if (telegram.Msg == 5)
        {
            Zhengzhan.backType = BackType.Back_GK;

            // Throws InvalidCastException if the payload is not a SystemPackage.
            SystemPackage sys_pack = (SystemPackage)telegram._BehaObj;

            // The packet bytes are stored on the entity before Read and then RefreshList run, in
            // that order.
            entityType.tempBytes = sys_pack.dataObj;
            entityType.Read();
            entityType.RefreshList();
            return true;
        }
        //队伍创建成功 / 加入成功  101  
        else if (telegram.Msg == 101)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~创建成功 / 加入成功SUB_GR_BATTLE_CREATE_SUCCESS~~~~~~~~~~~~~~~~~~~~~~");
            entityType.Cancel();
            // The view is first hidden with _DissMiss, then shown again with _BringIn.
            entityType.ViewNavigation(NAVIGATION_MESSAGE.DISAPPEAR, entityType._DissMiss);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.APPEAR, entityType._BringIn);
            return true;
        }

        // Any other id, such as 6, returns whatever the base State decides.
        return base.OnMessage(entityType, telegram);
    }
}
/// <summary>
/// 创建队伍状态机
/// </summary>
public class CreateDuWu_Idle : State<CreateDuWu>
{
    /// <summary>
    /// This is a shared lazy singleton with no locking, like the global state.
    /// </summary>
    private static CreateDuWu_Idle m_instance;

    public CreateDuWu_Idle()
        : base()
    {

    }
    public static CreateDuWu_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CreateDuWu_Idle();
        }
        return m_instance;
    }

    /// <summary>
    /// 状态执行一次
    /// </summary>
    /// <param name="entityType"></param>
    public override void Enter(CreateDuWu entityType)
    {
        base.Enter(entityType);
    }


    /// <summary>
    /// 状态持续执行
    /// </summary>
    /// <param name="entityType"></param>
    public override void Execute(CreateDuWu entityType)
    {
        base.Execute(entityType);
    }

    /// <summary>
    /// 退出状态
    /// </summary>
    /// <param name="entityType"></param>
    public override void Exit(CreateDuWu entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 接受到状态机通知
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(CreateDuWu entityType, Telegram telegram)
    {
        // Idle handles no message id of its own.
        return base.OnMessage(entityType, telegram);
    }
}
