/*
 * A shared singleton state for TongYong entities. Its OnMessage reacts to LS_ZhengZhanCD by
 * decoding a cooldown from the packet and setting up the entity's war panel and navigation. It
 * then requests a switch to the LS_WARSTATE state, and every other message goes to the base class.
 */
using UnityEngine;
using System;
public class TongYong_Global : State<TongYong>
{
    private static TongYong_Global m_instance;
    public TongYong_Global() { }
    public static TongYong_Global Instance()
    {
        if (null == m_instance)
        {
            m_instance = new TongYong_Global();
        }
        return m_instance;
    }

    public override void Enter(TongYong entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(TongYong entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(TongYong entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(TongYong entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)SearchTag.MT.LS_ZhengZhanCD) //军团战CD	
        {
            #region      开始计算出军团战CD时间
            // This assumes _BehaObj holds a SystemPackage; any other type makes the cast throw
            // InvalidCastException.
            SystemPackage sPacket = (SystemPackage)telegram._BehaObj;
            Byte[] aa = sPacket.dataObj;
            ZZ_CD zz = new ZZ_CD();
            // The new ZZ_CD only supplies the type. BytesToStruct builds the struct that is
            // actually used from the packet bytes.
            zz = (ZZ_CD)GameTools.BytesToStruct(aa, zz.GetType());
            int cd = (int)zz.zhengzhanCD;
            Debug.LogWarning("^^^^^^^^^^^^^^^^^ " + cd);
            entityType.panelType = (int)NAVIGATION_MESSAGE.LS_ARMY_FIGHT;

            entityType.initArray();
            entityType.UpdateWarView(cd);
            // Navigation runs in two steps: value 0 with _BringIn, then LS_ALLDESTROY with
            // _DissMiss.
            entityType.ViewNavigation((NAVIGATION_MESSAGE)0, entityType._BringIn);//进入场景!
            entityType.ViewNavigation(NAVIGATION_MESSAGE.LS_ALLDESTROY, entityType._DissMiss);
            Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&###############@@@@@@@@@@@@");
            // The state change is not made here. It is sent through MessageDispatcher as a
            // State_Change message to this entity's ID, with a 0.0001 delay.
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), (int)RealmMessage.State_Change, (int)TongyongFSM.LS_WARSTATE, entityType, null, null);
            #endregion


            return true;
        }


        return base.OnMessage(entityType, telegram);
    }
}
