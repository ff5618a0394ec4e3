/*
 * Base for every MonoBehaviour entity: it holds an ID (−1 until SetID), a virtual HandleMessage
 * that the base rejects, and helpers that turn UI requests into zero-delay MessageDispatcher
 * messages. Navigation and radio initialisation go to entity 3000; view, user, audio,
 * building-level and country refreshes go to 3001; dialogs go to 1004; the screen lock goes to
 * 1003. Every helper passes ID() as the sender, so SetID has to run before the first send. The
 * public navigation dictionaries are filled by subclasses and handed to ViewNavigation.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 实体基类：ID，消息处理，界面导航数据和发给公共实体的消息
/// </summary>
public class BaseGameEntity : MonoBehaviour
{
    /// <summary>
    /// Stays −1 until SetID; any message sent before that carries −1 as its sender.
    /// </summary>
    private int m_ID = -1;

    //界面导航：进入，退出，返回进入，返回退出的面板
    public Dictionary<int, int[]> _BringIn;
    public Dictionary<int, int[]> _DissMiss;
    public Dictionary<int, int[]> _BringInBack;
    public Dictionary<int, int[]> _DissMissBack;
    public int[] BringInPkg;
    public int[] DissMissPkg;
    public int[] BringInBackPgk;
    public int[] DissMissBackPgk;

    public int ID()
    {
        return m_ID;
    }

    public void SetID(int id)
    {
        m_ID = id;
    }

    /// <summary>
    /// 所有实体都在这里处理消息，基类不处理
    /// </summary>
    public virtual bool HandleMessage(Telegram telegram)
    {
        // The base handles no message; subclasses override this and usually forward to their state
        // machine, as FoodBuy does.
        return false;
    }

    /// <summary>
    /// 界面导航，发给导航实体3000
    /// </summary>
    public void ViewNavigation(NAVIGATION_MESSAGE nav, Dictionary<int, int[]> panels)
    {
        // The dictionary is wrapped in BehaviourObj so the receiver reads it from Bev; the message
        // number is the NAVIGATION_MESSAGE value itself.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3000, (int)nav, this, new BehaviourObj<Dictionary<int, int[]>>(panels), null);
    }

    //DayJob_Global 传入包装过的导航字典
    public void ViewNavigation(NAVIGATION_MESSAGE nav, Action panels)
    {
        // Unwraps the Action built by DayJob_Global; a null Action throws NullReferenceException
        // here.
        ViewNavigation(nav, panels.panels);
    }

    /// <summary>
    /// 初始化单选按钮组，发给导航实体3000
    /// </summary>
    public void ViewInitRadio(NAVIGATION_MESSAGE nav, PANEL_MGR_TYPE panel)
    {
        // The panel type goes as an int inside BehaviourObj<int>, not as the enum, so the receiver
        // unwraps an int.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3000, (int)nav, this, new BehaviourObj<int>((int)panel), null);
    }

    /// <summary>
    /// 刷新界面数据，发给界面刷新实体3001
    /// </summary>
    public void UpdataViewItem(NAVIGATION_MESSAGE nav, int[] kinds)
    {
        // Unlike the 3000 messages, the array is passed as extra data directly, without a
        // BehaviourObj wrapper.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3001, (int)nav, this, kinds, null);
    }

    public void UpdataViewItem(NAVIGATION_MESSAGE nav, int kind)
    {
        // A single kind becomes a one-element array, e.g. 47 is sent as {47}.
        UpdataViewItem(nav, new int[] { kind });
    }

    /// <summary>
    /// 刷新用户数据：{类型, 操作, 数量}
    /// </summary>
    public void UpdataViewUser(int[] values)
    {
        // Unlike UpdataViewItem, the message number is fixed at UpdataUserSkillMAE (8) and not
        // chosen by the caller.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3001, (int)EnumMessageType.UpdataUserSkillMAE, this, values, null);
    }

    //播放音效
    public void UpdataeGameAudio(MUSIC music)
    {
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3001, (int)EnumMessageType.UpdataAudio, this, (int)music, null);
    }

    public void UpdataeGameAudio(AudioInfo.MUSIC music)
    {
        // Sends the same message 3 as the other overload; only the enum type of the argument
        // differs.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3001, (int)EnumMessageType.UpdataAudio, this, (int)music, null);
    }

    //刷新建筑等级
    public void UpdataViewBuildLevel(int buildingType)
    {
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3001, (int)EnumMessageType.UpdataUpBuildLevel, this, buildingType, null);
    }

    //刷新国家
    public void UpdateViewUserContry(NAVIGATION_MESSAGE nav)
    {
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 3001, (int)EnumMessageType.UpdataUserContry, this, null, null);
    }

    /// <summary>
    /// 对话框，发给对话实体1004
    /// </summary>
    public void dialogue(int type, string text)
    {
        DialogueStruct dia = new DialogueStruct();
        dia.diaType = type;
        dia.diaText = text;
        // Message number 100 is fixed, and the struct is boxed as the extra data, so the receiver
        // gets a copy.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 1004, 100, this, dia, null);
    }

    //锁屏，发给锁屏实体1003
    public void openScreenLock()
    {
        // Message 0 locks and 1 unlocks (see CreateItemCmd); the extra data 0 carries nothing.
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 1003, 0, this, 0, null);
    }

    //解除锁屏
    public void closeScreenLock()
    {
        MessageDispatcher.Instance().DispatchMessage(0, ID(), 1003, 1, this, 0, null);
    }

    /// <summary>
    /// 没有背景的锁屏，只有锁屏实体自己调用
    /// </summary>
    public void openScreenLockNoBg()
    {
        // Works only on a ScreenLock; on any other entity the cast gives null and nothing happens.
        ScreenLock screenLock = this as ScreenLock;
        if (screenLock != null)
        {
            screenLock.CreateSpriteNoBg();
        }
    }
}
