/*
 * Turns messages into screen refreshes and save calls on an UpdataViewItem. OnMessage checks each
 * Telegram's Msg code against a fixed set of message types, unpacks the payload in _BehaObj, and
 * calls the matching ViewUpdata/ViewUpdate method on the entity it was given. The two list-based
 * codes take an int array of EnumClientDataType values and run one call per element. Instance()
 * hands out one shared object. That object keeps no per-entity fields, so it works only through
 * the entity passed into each call. Codes it does not recognise go to the base State.
 */
using UnityEngine;

public class UpdataViewItem_Global : State<UpdataViewItem>
{
    #region Singleton::构造函数
    /// <summary>
    /// Lazily created shared instance. It stays null until Instance() is first called.
    /// </summary>
    private static UpdataViewItem_Global m_instance;
    public UpdataViewItem_Global()
    {

    }
    /// <summary>
    /// The first call creates the object and caches it, and every later call returns that cached
    /// object. Since the class has no other fields, one instance can serve any number of entities.
    /// </summary>
    public static UpdataViewItem_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new UpdataViewItem_Global();
        }

        return m_instance;
    }
    #endregion

    /// <summary>
    /// Enter, Execute and Exit add nothing and defer to the base State behaviour for the entity.
    /// </summary>
    public override void Enter(UpdataViewItem entityType)
    {

        base.Enter(entityType);

    }

    public override void Execute(UpdataViewItem entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(UpdataViewItem entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="telegram"></param>
    /// <returns></returns>
    public override bool OnMessage(UpdataViewItem entityType, Telegram telegram)
    {
        //更新国家
        if (telegram.Msg == (int)EnumMessageType.UpdataUserContry)
        {
            // Refreshing the country needs no payload, so _BehaObj is not read for this message.
            entityType.ViewUpdateUserContry();
            // Returning true marks the telegram as handled, so it never reaches base.OnMessage.
            return true;
        }//播放背景音乐
        else if (telegram.Msg == (int)EnumMessageType.UpdataAudio)
        {
            // The payload must unbox as int before the cast to MUSIC. An integer with no named
            // MUSIC member still converts without error, because C# enum casts do not validate the
            // value.
            MUSIC Name = (MUSIC)(int)telegram._BehaObj;
            entityType.UpdataPlayAudio(Name);
            return true;
        }//更新建筑数据
        else if (telegram.Msg == (int)EnumMessageType.UpdataUpBuildLevel)
        {
            // The payload must be a boxed int holding the building id. A null payload throws
            // NullReferenceException, and another boxed type throws InvalidCastException.
            int _buildId = (int)telegram._BehaObj;
            entityType.ViewUpdataBuildLevel(_buildId);
            return true;
        }
        else if (telegram.Msg == (int)EnumMessageType.UpdataUserSkillMAE)
        {
            // The payload must be an int array with at least three elements, or the indexing below
            // throws IndexOutOfRangeException.
            int[] _idsList = (int[])telegram._BehaObj;
            // The first three elements are passed in position order and any extra elements are
            // ignored. For example, {5, 7, 9} becomes ViewUpdataUser(5, 7, 9).
            entityType.ViewUpdataUser(_idsList[0], _idsList[1], _idsList[2]);
            return true;
        }
        else if (telegram.Msg == (int)EnumMessageType.UpdataUI)
        {
            // The payload is a list of EnumClientDataType values stored as ints. A null payload
            // fails at the Length read below.
            int[] _idsList = (int[])telegram._BehaObj;
            // Ids are handled in array order, so refreshes run in that order. A duplicated id
            // triggers its refresh once per occurrence.
            for (int i = 0; i < _idsList.Length; ++i)
            {

                // Each id picks at most one refresh call. For example, {UserGuanZhi, Email,
                // UserLook} calls ViewUpdata_GuanZhi and then ViewUpdate_Email, while UserLook
                // matches an empty case and does nothing.
                switch (_idsList[i])
                {
                    // The cases that only break are listed but have no effect, just like the
                    // default case.
                    case (int)EnumClientDataType.UserMainInfo:
                        break;
                    case (int)EnumClientDataType.UserLook:
                        break;
                    case (int)EnumClientDataType.UserGuanZhi://官职
                        entityType.ViewUpdata_GuanZhi();
                        break;
                    case (int)EnumClientDataType.UserZhengShui://政绩
                        entityType.ViewUpdata_ZhengShui();
                        break;
                    case (int)EnumClientDataType.UserShengWang:
                        entityType.ViewUpdata_ShengWang();
                        break;
                    case (int)EnumClientDataType.UserWuPin:
                        entityType.ViewUpdata_WuPin();
                        break;
                    case (int)EnumClientDataType.UserZhuangBei:
                        entityType.ViewUpdata_ZhuangBei();
                        break;
                    case (int)EnumClientDataType.UserXiuLian:
                        entityType.ViewUpdata_XiuLian();
                        break;
                    case (int)EnumClientDataType.UserSkillAttack:
                        break;
                    case (int)EnumClientDataType.UserSkillMilitary:
                        break;
                    case (int)EnumClientDataType.UserSkillCharnel:
                        break;
                    case (int)EnumClientDataType.UserSkillMaterial:
                        break;
                    case (int)EnumClientDataType.UserStatus:
                        break;
                    case (int)EnumClientDataType.UserStatusAE:
                        break;
                    case (int)EnumClientDataType.UserTianFu://天赋
                        entityType.ViewUpdata_TianFu();
                        break;
                    case (int)EnumClientDataType.UserJiNeng://技能
                        entityType.ViewUpdata_JiNeng();
                        break;
                    // UserWearEquip and UserDoffEquip are handled only in this refresh branch. The
                    // SaveUI branch below has no case for them, so they fall to its default there.
                    case (int)EnumClientDataType.UserWearEquip://战甲穿戴
                        entityType.ViewUpdata_WearEquip();
                        break;
                    case (int)EnumClientDataType.UserDoffEquip://战甲脱
                        entityType.ViewUpdata_DoffEquip();
                        break;
                    case (int)EnumClientDataType.ZhuanShu://专属
                        entityType.ViewUpdata_ZhuanShu();
                        break;
                    case (int)EnumClientDataType.ZhuXian://主线任务
                        entityType.ViewUpdata_ZhuXian();
                        break;
                    case (int)EnumClientDataType.RiChang://日常任务
                        entityType.ViewUpdata_RiChang();
                        break;
                    case (int)EnumClientDataType.GongGao://公告
                        entityType.ViewUpdata_GongGao();
                        break;
                    case (int)EnumClientDataType.Gift://好礼
                        entityType.ViewUpdata_Gift();
                        break;
                    case (int)EnumClientDataType.FoodPrice://粮价
                        entityType.ViewUpdate_FoodPrice();
                        break;
                    case (int)EnumClientDataType.Convmdistance://汲汲名列表
                        entityType.ViewUpdate_Convm();
                        break;
                    case (int)EnumClientDataType.WorldNameList://世界名列表
                        entityType.ViewUpdate_World();
                        break;
                    case (int)EnumClientDataType.AreaNameList://地区名列别
                        entityType.ViewUpdate_Area();
                        break;
                    case (int)EnumClientDataType.Email://邮件
                        entityType.ViewUpdate_Email();
                        break;
                    case (int)EnumClientDataType.EmailLook://邮件-查看
                        entityType.ViewUpdate_EmailLook();
                        break;
                    case (int)EnumClientDataType.EmailReSend://邮件-回复
                        entityType.ViewUpdate_EmailReSend();
                        break;
                    case (int)EnumClientDataType.EmailWrite://邮件-写邮件
                        entityType.ViewUpdate_EmailWrite();
                        break;
                    case (int)EnumClientDataType.EmailDelete://邮件-删除
                        entityType.ViewUpdate_EmailDelete();
                        break;
                    case (int)EnumClientDataType.EmailAllDelete://邮件-全部删除
                        entityType.ViewUpdate_EmailAllDelete();
                        break;
                    case (int)EnumClientDataType.EmailSaveMgr://邮件-存储管理
                        entityType.ViewUpdate_EmailSaveMgr();
                        break;
                    case (int)EnumClientDataType.OtherJzdl:
                        entityType.ViewUpdateJzdl();
                        break;
                    case (int)EnumClientDataType.Strategy:
                        entityType.ViewUpdateStrategy();
                        break;
                    case (int)EnumClientDataType.BagSpce:
                        entityType.ViewUpdateBagSpce();
                        break;
                    case (int)EnumClientDataType.Activity:
                        entityType.ViewUpdateActivity();
                        break;
                    case (int)EnumClientDataType.Shop:
                        entityType.ViewUpdateShop();
                        break;
                    case (int)EnumClientDataType.LookUser:
                        entityType.ViewUpdateLookUser();
                        break;
                    case (int)EnumClientDataType.Geminla:
                        entityType.ViewUpdateGeminla();
                        break;
                    case (int)EnumClientDataType.H5Charts:
                        entityType.ViewUpdateCharts();
                        break;
                    case (int)EnumClientDataType.TaskRemind:
                        entityType.ViewUpdateTaskRemind();
                        break;
                    case (int)EnumClientDataType.Talk:
                        entityType.ViewUpdateTalk();
                        break;
                    case (int)EnumClientDataType.ZhengShui:
                        // ZhengShui and UserZhengShui must have different values, because C#
                        // rejects duplicate constant case labels. ZhengShui is routed to
                        // ViewUpdateFruition, while UserZhengShui goes to ViewUpdata_ZhengShui.
                        entityType.ViewUpdateFruition();
                        break;
                    case (int)EnumClientDataType.GLORY:
                        entityType.ViewUpdateGlorys();
                        break;
                    case (int)EnumClientDataType.LookUserAttribute:
                        entityType.ViewUpdateLookUserAttribute();
                        break;
                    case (int)EnumClientDataType.HuaYuanInfo:
                        // HuaYuanInfo is routed to ViewUpdateChiBi.
                        entityType.ViewUpdateChiBi();
                        break;
                    case (int)EnumClientDataType.ActorAttribute:
                        entityType.ViewUpate_ActorAttribute();
                        break;
                    case (int)EnumClientDataType.CustomService:
                        entityType.ViewUpdate_CustemService();
                        break;
                    // Unknown ids are skipped silently. A new EnumClientDataType member does
                    // nothing until it gets a case here and in the SaveUI branch.
                    default:
                        break;
                }

            }
            // Returns true even when the array is empty or no id matched a handler.
            return true;
        }
        else if (telegram.Msg == (int)EnumMessageType.SaveUI)
        {
            // Takes the same int-array payload shape as UpdataUI, but calls the Save counterpart
            // of each refresh method.
            int[] _idsList = (int[])telegram._BehaObj;
            for (int i = 0; i < _idsList.Length; ++i)
            {
                // The case list here mirrors the refresh switch above in the same order. Ids are
                // processed in array order, and duplicates repeat the call.
                switch (_idsList[i])
                {
                    case (int)EnumClientDataType.UserMainInfo:
                        break;
                    case (int)EnumClientDataType.UserLook:
                        break;
                    case (int)EnumClientDataType.UserGuanZhi://官职
                        entityType.ViewUpdata_GuanZhiSave();
                        break;
                    case (int)EnumClientDataType.UserZhengShui://政绩
                        entityType.ViewUpdata_ZhengShuiSave();
                        break;
                    case (int)EnumClientDataType.UserShengWang:
                        entityType.ViewUpdata_ShengWangSave();
                        break;
                    case (int)EnumClientDataType.UserWuPin:
                        entityType.ViewUpdata_WuPinSave();
                        break;
                    case (int)EnumClientDataType.UserZhuangBei:
                        entityType.ViewUpdata_ZhuangBeiSave();
                        break;
                    case (int)EnumClientDataType.UserXiuLian:
                        entityType.ViewUpdata_XiuLianSave();
                        break;
                    case (int)EnumClientDataType.UserSkillAttack:
                        break;
                    case (int)EnumClientDataType.UserSkillMilitary:
                        break;
                    case (int)EnumClientDataType.UserSkillCharnel:
                        break;
                    case (int)EnumClientDataType.UserSkillMaterial:
                        break;
                    case (int)EnumClientDataType.UserStatus:
                        break;
                    case (int)EnumClientDataType.UserStatusAE:
                        break;
                    case (int)EnumClientDataType.UserTianFu://天赋
                        entityType.ViewUpdata_TianFuSave();
                        break;
                    case (int)EnumClientDataType.UserJiNeng://技能
                        entityType.ViewUpdata_JiNengSave();
                        break;
                    case (int)EnumClientDataType.ZhuanShu://专属
                        entityType.ViewUpdata_ZhuanShuSave();
                        break;
                    case (int)EnumClientDataType.ZhuXian://主线任务
                        entityType.ViewUpdata_ZhuXianSave();
                        break;
                    case (int)EnumClientDataType.RiChang://日常任务
                        entityType.ViewUpdata_RiChangSave();
                        break;
                    case (int)EnumClientDataType.GongGao://公告
                        entityType.ViewUpdata_GongGaoSave();
                        break;
                    case (int)EnumClientDataType.Gift://好礼
                        entityType.ViewUpdata_GiftSave();
                        break;
                    case (int)EnumClientDataType.FoodPrice://粮价
                        entityType.ViewUpdate_FoodPriceSave();
                        break;
                    case (int)EnumClientDataType.Convmdistance://汲汲名列表
                        entityType.ViewUpdate_ConvmSave();
                        break;
                    case (int)EnumClientDataType.WorldNameList://世界名列表
                        entityType.ViewUpdate_WorldSave();
                        break;
                    case (int)EnumClientDataType.AreaNameList://地区名列别
                        entityType.ViewUpdate_AreaSave();
                        break;
                    case (int)EnumClientDataType.Email://邮件
                        entityType.ViewUpdate_EmailSave();
                        break;
                    case (int)EnumClientDataType.EmailLook://邮件-查看
                        entityType.ViewUpdate_EmailLookSave();
                        break;
                    case (int)EnumClientDataType.EmailReSend://邮件-回复
                        entityType.ViewUpdate_EmailReSendSave();
                        break;
                    case (int)EnumClientDataType.EmailWrite://邮件-写邮件
                        entityType.ViewUpdate_EmailWriteSave();
                        break;
                    case (int)EnumClientDataType.EmailDelete://邮件-删除
                        entityType.ViewUpdate_EmailDeleteSave();
                        break;
                    case (int)EnumClientDataType.EmailAllDelete://邮件-全部删除
                        entityType.ViewUpdate_EmailAllDeleteSave();
                        break;
                    case (int)EnumClientDataType.EmailSaveMgr://邮件-存储管理
                        entityType.ViewUpdate_EmailMgrSave();
                        break;
                    case (int)EnumClientDataType.OtherJzdl:
                        entityType.ViewUpdateJzdlSave();
                        break;
                    case (int)EnumClientDataType.Strategy:
                        entityType.ViewUpdateStrategySave();
                        break;
                    case (int)EnumClientDataType.BagSpce:
                        entityType.ViewUpdateBagSpceSave();
                        break;
                    case (int)EnumClientDataType.Activity:
                        entityType.ViewUpdateActivitySave();
                        break;
                    case (int)EnumClientDataType.Shop:
                        entityType.ViewUpdateShopSave();
                        break;
                    case (int)EnumClientDataType.LookUser:
                        entityType.ViewUpdateLookUserSave();
                        break;
                    case (int)EnumClientDataType.Geminla:
                        entityType.ViewUpdateLGeminlaSave();
                        break;
                    case (int)EnumClientDataType.H5Charts:
                        entityType.ViewUpdateChartsSave();
                        break;
                    case (int)EnumClientDataType.TaskRemind:
                        entityType.ViewUpdateTaskRemindSave();
                        break;
                    case (int)EnumClientDataType.Talk:
                        entityType.ViewUpdateTalkSave();
                        break;
                    case (int)EnumClientDataType.ZhengShui:
                        entityType.ViewUpdateFruitionSave();
                        break;
                    case (int)EnumClientDataType.GLORY:
                        entityType.ViewUpdateGlorysSave();
                        break;
                    case (int)EnumClientDataType.LookUserAttribute:
                        entityType.ViewUpdateLookUserAttributeSave();
                        break;
                    case (int)EnumClientDataType.HuaYuanInfo:
                        entityType.ViewUpdateChiBiSave();
                        break;
                    case (int)EnumClientDataType.ActorAttribute:
                        entityType.ViewUpate_ActorAttribute();
                        break;
                    case (int)EnumClientDataType.CustomService:
                        entityType.ViewUpdate_CustemServiceSave();
                        break;
                    // As in the refresh branch, ids without a case are ignored.
                    default:
                        break;
                }

            }
            // Returns true regardless of how many ids matched.
            return true;
        }
        // Any Msg code not matched above goes to the base State, and its result becomes this
        // method's result.
        return base.OnMessage(entityType, telegram);
    }
}
