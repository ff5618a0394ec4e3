/*
 * Acts as the global message handler for a Charts entity, turning server telegrams into ranking
 * records and UI updates. Messages 100 to 106 each carry one record in a SystemPackage. The record
 * is decoded into a tagChartsInfo and appended to the entity's _chatsCache, so a ranking list
 * builds up over a series of telegrams. Message 107 carries an error struct: each known error ID
 * releases the screen lock and shows a failure dialog. Message 108 ends a batch and refreshes the
 * navigation view, and any other message goes to the base State handler.
 */
using UnityEngine;

public class Charts_Global : State<Charts>
{
    /// <summary>
    /// Created on the first Instance call and reused afterwards, so every Charts entity that enters
    /// this state shares one object and no per-entity data is kept here.
    /// </summary>
    private static Charts_Global m_instance;

    public Charts_Global()
    {
    }

    /// <summary>
    /// Returns the shared instance. The constructor is public, so code that calls new directly gets
    /// a separate object that is not this one.
    /// </summary>
    public static Charts_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Charts_Global();
        }
        
        return m_instance;
    }

    /// <summary>
    /// Enter, Execute and Exit add nothing to the base State behaviour. All the work of this state
    /// is in OnMessage.
    /// </summary>
    public override void Enter(Charts entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(Charts entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(Charts entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true for every telegram handled below and otherwise the base result. The one
    /// exception is a 107 error whose ID is outside 9 to 15, which goes to the base handler.
    /// </summary>
    public override bool OnMessage(Charts entityType, Telegram telegram)
    {
        Debug.Log("排行有数据进来了。。。。。。");
        if (telegram.Msg == 100)
        {
            // telegram._BehaObj must be a SystemPackage, or this cast throws InvalidCastException
            // before anything is cached.
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));	                                 
            // Records are only appended here, never replaced or de-duplicated, so a repeated
            // request adds its records again unless the cache is cleared elsewhere.
            entityType._chatsCache.Add(tempInfo);         
            
            Debug.Log("申请金币成功");
            Debug.Log("名次\t\t:" + tempInfo.dwRate);
            Debug.Log("用户ID\t:" + tempInfo.dwUserId);
            Debug.Log("消耗金币\t:" + tempInfo.dwData);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 101)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));
            entityType._chatsCache.Add(tempInfo);
            
            Debug.Log("单挑成功");
            Debug.Log("名次" + tempInfo.dwRate);
            Debug.Log("用户ID" + tempInfo.dwUserId);
            Debug.Log("单挑" + tempInfo.dwData);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 102)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));
            entityType._chatsCache.Add(tempInfo);
            
            Debug.Log("平均装备等级成功");
            Debug.Log("名次" + tempInfo.dwRate);
            Debug.Log("用户ID" + tempInfo.dwUserId);
            Debug.Log("平均装备等级" + tempInfo.dwData);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 103)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));
            entityType._chatsCache.Add(tempInfo);

            Debug.Log("战争排行成功");
            Debug.Log("名次" + tempInfo.dwRate);
            Debug.Log("用户ID" + tempInfo.dwUserId);
            Debug.Log("战争排行成功" + tempInfo.dwData);
            // Only message 103 also reads dwDataEx. The other branches log dwData alone.
            Debug.Log("用户ID" + tempInfo.dwDataEx);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 104)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));
            entityType._chatsCache.Add(tempInfo);

            Debug.Log("副本星级排行成功");
            Debug.Log("名次" + tempInfo.dwRate);
            Debug.Log("用户ID" + tempInfo.dwUserId);
            Debug.Log("副本星级" + tempInfo.dwData);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 105)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));
            entityType._chatsCache.Add(tempInfo);

            Debug.Log("官职成功");
            Debug.Log("名次" + tempInfo.dwRate);
            Debug.Log("用户ID" + tempInfo.dwUserId);
            Debug.Log("官职" + tempInfo.dwData);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 106)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            tagChartsInfo tempInfo = (tagChartsInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagChartsInfo));
            entityType._chatsCache.Add(tempInfo);

            Debug.Log("成就成功");
            Debug.Log("名次  " + tempInfo.dwRate);
            Debug.Log("用户ID" + tempInfo.dwUserId);
            Debug.Log("成就  " + tempInfo.dwData);
            Debug.Log(" 长度 " + tempInfo.szName.Length);
            Debug.Log("_______________________________________________________________________");
            return true;
        }
        else if (telegram.Msg == 107)
        {
            SystemPackage package = (SystemPackage)telegram._BehaObj;
            // Here the same package bytes are decoded as a CMD_GR_ChartsError instead of a ranking
            // record.
            CMD_GR_ChartsError tempInfo = (CMD_GR_ChartsError)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_ChartsError));
            // Each error ID from 9 to 15 calls closeScreenLock before showing dialog 100 with its
            // own text. For example, ID 12 releases the lock and then reports the battle ranking
            // failure.
            if (tempInfo.dwErrorID == 9u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取金币排行失败");
                Debug.Log("9-金币异常");
                return true;
            }
            else if (tempInfo.dwErrorID == 10u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取单挑排行失败");
                Debug.Log("10-PVP异常");
                return true;
            }
            else if (tempInfo.dwErrorID == 11u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取装备排行失败");
                Debug.Log("11-Equip异常");
                return true;
            }
            else if (tempInfo.dwErrorID == 12u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取战争排行失败");
                Debug.Log("12-Battle异常");
                return true;
            }
            else if (tempInfo.dwErrorID == 13u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取星级排行失败");
                Debug.Log("13-星级异常");
                return true;
            }
            else if (tempInfo.dwErrorID == 14u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取官职排行失败");
                Debug.Log("14-官职异常");
                return true;
            }
            else if (tempInfo.dwErrorID == 15u)
            {
                entityType.closeScreenLock();//关闭数据锁
                entityType.dialogue(100, "获取成就排行失败");
                Debug.Log("15-成就异常");
                return true;
            }
        }
        // This is a separate if rather than an else-if. An unmatched 107 error therefore reaches
        // this test, fails it and ends up in the base handler.
        if (telegram.Msg == 108)
        {
            Debug.Log("entityType.IsBring " + entityType.IsBring);
            // IsBring is set on the first 108 and never reset in this handler. The first batch
            // refreshes view item 25 with navigation message 6, and the second, third and later
            // batches use message 7.
            if (entityType.IsBring == false)
            {
                entityType.UpdataViewItem((NAVIGATION_MESSAGE)6, new int[] { 25 });//刷新导航控件的临时数据
                entityType.IsBring = true;
            }
            else
            {
                entityType.UpdataViewItem((NAVIGATION_MESSAGE)7, new int[] { 25 });//刷新导航控件的临时数据
            }
           
            Debug.Log("接收完成");
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
