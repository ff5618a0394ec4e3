/*
 * Routes navigation messages for a ViewNavigation entity to its many panel managers and
 * radio-button rows, serving as one shared state object in a State<ViewNavigation> machine.
 * OnMessage compares the telegram's Msg with five message types in turn. One type selects a
 * default radio button from an int payload. The other four take a Dictionary<int, int[]> payload
 * whose arrays list ViewType values to bring in or dismiss, and each stores that dictionary on the
 * entity in _ViewNavigation. Enter, Execute and Exit add nothing to the base class, and any other
 * message is passed to the base OnMessage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 * 主界面addchild管理类
 */

public class ViewNavigation_Global : State<ViewNavigation>{

    /// <summary>
    /// Holds the instance handed out by Instance(). It stays null until the first call, and nothing
    /// in this class resets it, so every caller of Instance() shares the same object.
    /// </summary>
    private static ViewNavigation_Global m_instance;

    /// <summary>
    /// The constructor is empty, so the state object carries no data of its own; the methods shown
    /// act on the ViewNavigation passed to them. It is public, so code elsewhere can still create
    /// instances besides the one cached in m_instance.
    /// </summary>
    public ViewNavigation_Global()
    {
   
    }

    /// <summary>
    /// Returns the shared instance, creating it lazily. The first call builds it and stores it in
    /// m_instance, and every later call returns that same object. A single object can serve several
    /// entities because the only instance data it has is the static field.
    /// </summary>
    public static ViewNavigation_Global Instance()
    {
        if (m_instance == null)
        {
            // Only objects created here are cached; an instance made with new elsewhere is never
            // stored in m_instance.
            m_instance = new ViewNavigation_Global();
        }
        return m_instance;
    }

    /// <summary>
    /// when entering into the state, the following method runs once
    /// </summary>
    public override void Enter(ViewNavigation entityType)
    {
        // Only forwards to the base Enter, so the message handling in OnMessage relies on nothing
        // this override sets up.
        base.Enter(entityType);
    }

    /// <summary>
    /// the following method runs while the state is active
    /// </summary>
    public override void Execute(ViewNavigation entityType)
    {
        // Adds nothing to the base Execute, so any per-update behaviour while this state is active
        // comes entirely from the base class.
        base.Execute(entityType);
    }

    /// <summary>
    /// Leaving the state neither dismisses panels nor clears _ViewNavigation here, so whatever the
    /// last message opened stays as it was.
    /// </summary>
    public override void Exit(ViewNavigation entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// dispatch message
    /// </summary>
    public override bool OnMessage(ViewNavigation entityType, Telegram telegram)
    {

        // Radio-init message. The payload is a BehaviourObj<int> holding a ViewType value. The
        // handler initialises all five radio-button rows, sets one button's Value to true
        // according to that id, then attaches the rows' delegates and reports the message handled.
        // Example: an id equal to (int)ViewType.TianFu sets _Magic_Navigation_Btns[1].Value to
        // true and leaves the other rows as the init calls left them.
        if (telegram.Msg == (int)MsgType.ViewNavigation_RadioInit_DefaultTag)
        {
            // The init calls come first so that the switch below works on rows that have been
            // prepared. The switch indexes straight into the button arrays, so by the time it runs
            // those arrays must already hold enough elements for the indices it uses.
            entityType.initJianZhuRadiobtn();
            entityType.iniMagicRadiobtn();
            entityType.iniTaskRadiobtn();
            entityType.initEmailRadioBtn();
            entityType.initCustemServiceRadio();

            // The payload is cast to BehaviourObj<int>. If a telegram of this type carries any
            // other payload type, the cast throws InvalidCastException. A null payload passes the
            // cast, but reading Bev then throws NullReferenceException.
            int id = (int)((BehaviourObj<int>)telegram._BehaObj).Bev;
            // Maps the id to at most one button across the five rows. Ids with no case here, such
            // as Level or Shop, fall through the switch and leave every row as init left it. The
            // delegate setup after the switch still runs in that case.
            switch (id)
            {
                // Building row, by array index: ZhengShui is 0, GuanZhi 1, ShengWang 2 and
                // GlorysPanel 3. _JianZhu_Navigation_Btns therefore needs at least four elements,
                // or the GlorysPanel case throws IndexOutOfRangeException. In the dictionary
                // branches further down, the same ViewType values select _GuanZhi_Mgr,
                // _ZhengShui_Mgr, _ShengWangs_Mgr and _GlorysMgr.
                case (int)(ViewType.GuanZhi):
                    entityType._JianZhu_Navigation_Btns[1].Value = true;
                    break;
                case (int)(ViewType.ZhengShui):
                    entityType._JianZhu_Navigation_Btns[0].Value = true;
                    break;
                case (int)(ViewType.ShengWang): 
                    entityType._JianZhu_Navigation_Btns[2].Value = true;
                    break;
                // GlorysPanel uses index 3, the highest index this branch sets in the building
                // row.
                case (int)(ViewType.GlorysPanel):
                    entityType._JianZhu_Navigation_Btns[3].Value = true;
                    break;
                // Magic row, by index: JiNeng 0, TianFu 1, Wu_Pin 2, Zhuan_Shu 3, Zhuang_Bei 4.
                // The order of the cases does not follow index order, so when adding a button,
                // check its index against the array rather than its place in this list. Index 4
                // requires _Magic_Navigation_Btns to hold at least five elements.
                case (int)(ViewType.Wu_Pin):
                    entityType._Magic_Navigation_Btns[2].Value = true;
                    break;
                case (int)(ViewType.Zhuang_Bei):
                    entityType._Magic_Navigation_Btns[4].Value = true;
                    break;
                case (int)(ViewType.TianFu):
                    entityType._Magic_Navigation_Btns[1].Value = true;
                    break;
                case (int)(ViewType.JiNeng):
                    entityType._Magic_Navigation_Btns[0].Value = true;
                    break;
                case (int)(ViewType.Zhuan_Shu):
                    entityType._Magic_Navigation_Btns[3].Value = true;
                    break;

                // Task row: Task_Main uses index 0. The two task-row indices used here mean
                // _Task_Navigation_Btns must hold at least two elements.
                case (int)(ViewType.Task_Main):
                    entityType._Task_Navigation_Btns[0].Value = true;
                    break;

                // Task_Day and Activity_DayNormal both set index 1, so either id leaves the same
                // task button selected. Changing one of these two mappings does not change the
                // other.
                case (int)(ViewType.Task_Day):
                    entityType._Task_Navigation_Btns[1].Value = true;
                    break;

                case (int)(ViewType.Activity_DayNormal):
                    entityType._Task_Navigation_Btns[1].Value = true;
                    break;

                // The email row has a single case, index 0 for Email_System. The other email view
                // types (Email_Friends, Email_ReSend, Email_Write) select no button here.
                case (int)(ViewType.Email_System):
                    entityType._Email_Navigation_Btns[0].Value = true;
                    break;
                // Service row: CustomerServiceNavigation uses index 0, CustomerServiceWhatCity 1
                // and GameHelpWindow 2, so _ServiceRadioButtons needs three elements. The
                // Debug.Log call only writes to the Unity console and does not change which button
                // is set.
                case (int)(ViewType.CustomerServiceNavigation):
                    Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
                    entityType._ServiceRadioButtons[0].Value = true;

                    break;
                case (int)(ViewType.CustomerServiceWhatCity):
                    entityType._ServiceRadioButtons[1].Value = true;
                    break;
                // Here GameHelpWindow selects a service-row button. In the dictionary branches the
                // same id drives _GameHelpMgr, a manager separate from the customer-service ones.
                case (int)(ViewType.GameHelpWindow):
                    entityType._ServiceRadioButtons[2].Value = true;
                    break;
            }

            // Delegates are attached only after the selection. Whatever the five set...Delegate
            // calls register is therefore not yet in place when Value is assigned above. These
            // calls run for every id, including ids the switch ignored.
            entityType.setJianZhuRadioDelegate();
            entityType.setMagicBookRadioDelegate();
            entityType.setTaskRadioDelegate();
            entityType.setEmailRadioDelegate();
            // The five set calls run in the same row order as the five init calls above: building,
            // magic, task, email, service.
            entityType.setCustemServiceRadio();

            // Returning true marks the telegram as handled, so it never reaches base.OnMessage.
            return true;
        }

        // Add message. The payload is a Dictionary<int, int[]>, and every ViewType listed in its
        // arrays is brought in by calling BringIn with a panel name and no direction argument.
        // Example: a dictionary whose only array is [Level, Shop] calls
        // _level_mgr.BringIn("_level_panel") and then _Shop_Mgr.BringIn("_Shop_Panel"), in array
        // order.
        if (telegram.Msg == (int)MsgType.ViewNavigation_View_DefaultTag)
        {
            // The dictionary is stored on the entity before the null test, so a null payload still
            // replaces the previous _ViewNavigation with null. The show branch and both dismiss
            // branches write the same field, so after any of the four messages it holds that
            // message's dictionary.
            entityType._ViewNavigation = ((BehaviourObj<Dictionary<int, int[]>>)telegram._BehaObj).Bev;
            // A null dictionary counts as handled with nothing opened; it is not passed to the
            // base class.
            if (entityType._ViewNavigation == null)
                return true;

            // Only the dictionary's values are used; keys never affect which panels open. Across
            // different arrays, panels open in the dictionary's enumeration order, which
            // Dictionary does not guarantee to be insertion order. Only the order within a single
            // array is fixed by this loop.
            foreach (KeyValuePair<int, int[]> item in entityType._ViewNavigation)
            {
                int[] IntArray = item.Value;
                // An empty array opens nothing. A null array throws NullReferenceException when
                // Length is read, which ends the whole message, so every value in the dictionary
                // must be non-null.
                for (int i = 0; i < IntArray.Length; i++)
                {
                    // Ids with no matching case are skipped without notice. A duplicated id makes
                    // the same BringIn call twice; what a repeated call does depends on that
                    // manager.
                    switch (IntArray[i])
                    {
                        // Primary goes through _view_primary rather than a panel manager, and
                        // bringAll runs only when ActiveTransBtn.StateName is not "ShowPrimary".
                        // The same guard sits on the Primary case in all four dictionary branches,
                        // so the dismiss branches' dimissAll is also skipped whenever the state
                        // name equals "ShowPrimary".
                        case (int)ViewType.Primary:
                            if (entityType._view_primary.ActiveTransBtn.StateName != "ShowPrimary")
                                entityType._view_primary.bringAll();
                            break;
                        case (int)ViewType.Level:
                            // The single-argument BringIn is used throughout this branch. The show
                            // branch calls the same manager with the same string plus
                            // MENU_DIRECTION.Backwards.
                            entityType._level_mgr.BringIn("_level_panel");
                            break;
                        case (int)ViewType.GuanZhi:
                            // GuanZhi, ZhengShui and ShengWang are the same ids that select
                            // building-row buttons in the radio-init branch. This branch only
                            // brings in their panels and leaves those buttons alone.
                            entityType._GuanZhi_Mgr.BringIn("_GuanZhi_Panel");
                            break;
                        case (int)ViewType.ZhengShui:
                            entityType._ZhengShui_Mgr.BringIn("_ZhengShui_Panel");
                            break;
                        case (int)ViewType.ShengWang:
                            entityType._ShengWangs_Mgr.BringIn("_ShengWang_Panel");
                            break;
                        // Wu_Pin and Zhuang_Bei also have magic-row buttons (indices 2 and 4) in
                        // the radio-init branch. Opening their panels here sets no button.
                        case (int)ViewType.Wu_Pin:
                            entityType._Wu_Pin_Mgr.BringIn("_Wu_Pin_Panel");
                            break;
                        case (int)ViewType.Zhuang_Bei:
                            entityType._Zhuang_Bei_Mgr.BringIn("_Zhuang_Bei_Panel");
                            break;
                        case (int)ViewType.Xiu_Lian:
                            entityType._Xiu_Lian_Mgr.BringIn("_Xiu_Lian_Panel");
                            break;
                        // JianZhu_GuanDi maps to _JianZhu_Navigation_Mgr with panel
                        // "_JianZhuBg_GuanDi". The manager is not named after the view type, so a
                        // search by view name alone will not find it.
                        case (int)ViewType.JianZhu_GuanDi:
                            entityType._JianZhu_Navigation_Mgr.BringIn("_JianZhuBg_GuanDi");
                            break;
                        case (int)ViewType.Magic_Navigation:
                            entityType._Magic_Navigation_Mgr.BringIn("_Magic_Navigation_Panel");
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree:
                            entityType._JianZhu_Bg_Tree_Mgr.BringIn("_JianZhuBg_Tree_Panel");
                            break;
                        case (int)ViewType.JianZhu_Bg:
                            entityType._JianZhu_Bg_Mgr.BringIn("_JianZhuBg_Panel");
                            break;
                        // Magic_UnActived and Magic_Actived use two different managers,
                        // _Magic_Book_Mgr and _Magic_Book_User_Mgr. Bringing in one does nothing
                        // to the other.
                        case (int)ViewType.Magic_UnActived:
                            entityType._Magic_Book_Mgr.BringIn("_Magic_Book_Panel");
                            break;
                        case (int)ViewType.Magic_Actived: //该面板为使用炼妖壶道具激活炼妖树的界面
                            entityType._Magic_Book_User_Mgr.BringIn("_Magic_Book_User_Panel");
                            break;
                        // TianFu and JiNeng are magic-row buttons 1 and 0 in the radio-init
                        // branch. Here only their panels are brought in.
                        case (int)ViewType.TianFu:
                            entityType._Tian_Fu_Mgr.BringIn("_TianFu_Panel");
                            break;
                        case (int)ViewType.JiNeng:
                            entityType._Ji_Neng_Mgr.BringIn("_Ji_Neng_Panel");
                            break;
                        // Wear_Equip and Doff_Equip each have their own manager and panel. Listing
                        // both in one array brings in both, in array order.
                        case (int)ViewType.Wear_Equip:
                            entityType._wear_equip_mgr.BringIn("_WearEquip_Panel");
                            break;
                        case (int)ViewType.Doff_Equip:
                            entityType._doff_equip_mgr.BringIn("_DoffEquip_Panel");
                            break;
                        case (int)ViewType.Zhuan_Shu:
                            entityType._Zhuan_Shu_Mgr.BringIn("_Zhuan_Shu_Panel");
                            break;
                        // Task_Navigation, Task_Main and Task_Day have separate managers. Listing
                        // Task_Main or Task_Day does not bring in the navigation panel, so a
                        // caller that wants both must list both ids.
                        case (int)ViewType.Task_Navigation:
                            entityType._Task_Navigation_Mgr.BringIn("_Task_Navigation_Panel");
                            break;
                        case (int)ViewType.Task_Main:
                            entityType._Task_Main_Mgr.BringIn("_Task_Main_Panel");
                            break;
                        case (int)ViewType.Task_Day:
                            entityType._Task_Day_Mgr.BringIn("_Task_Day_Panel");
                            break;
                        // Charts_Navigation and Charts are separate ids. Listing Charts alone
                        // leaves _Charts_Navigation_Mgr untouched.
                        case (int)ViewType.Charts_Navigation:
                            entityType._Charts_Navigation_Mgr.BringIn("_Charts_Navigation_Panel");
                            break;
                        case (int)ViewType.Charts:
                            entityType._Charts_Mgr.BringIn("_Charts_Panel");
                            break;
                        // GongGao, Gift, Food and MoFa use panel names ending in "_Mgr_Panel". The
                        // show branch passes the same strings, so renaming one of these panels
                        // means changing both copies.
                        case (int)ViewType.GongGao:
                            entityType._GongGao_Mgr.BringIn("_GongGao_Mgr_Panel");
                            break;
                        case (int)ViewType.Gift:
                            entityType._Gift_Mgr.BringIn("_Gift_Mgr_Panel");
                            break;
                        case (int)ViewType.Food:
                            entityType._Food_Mgr.BringIn("_Food_Mgr_Panel");
                            break;
                        case (int)ViewType.MoFa:
                            entityType._MoFa_Mgr.BringIn("_MoFa_Mgr_Panel");
                            break;
                        // World, World_Back, World_Duihua and World_Duihua_Select each use a
                        // separate manager. World_Duihua maps to _World_Dia_Mgr, and
                        // World_Duihua_Select, further down, maps to _World_Dia_LooK_Mgr.
                        case (int)ViewType.World:
                            entityType._World_Mgr.BringIn("_World_Panel");
                            break;
                        case (int)ViewType.World_Back:
                            entityType._World_Back_Mgr.BringIn("_World_Back_Panel");
                            break;
                        case (int)ViewType.World_Duihua:
                            entityType._World_Dia_Mgr.BringIn("_World_Dia_Panel");
                            break;
                        case (int)ViewType.Dialogue:
                            entityType._Dialogue_Mgr.BringIn("_Dialogue_Panel");
                            break;
                        case (int)ViewType.AreaCity:
                            entityType._AreaCity_Mgr.BringIn("_AreaCity_Panel");
                            break;
                        // Email_System passes "_Email_Mgr_panel", and Email_Friends maps to
                        // _Eamil_Look_Mgr with "_Email_Look_Panel". The show branch repeats these
                        // strings character for character.
                        case (int)ViewType.Email_System:
                            entityType._Email_Mgr.BringIn("_Email_Mgr_panel");
                            break;
                        case (int)ViewType.Email_Friends:
                            entityType._Eamil_Look_Mgr.BringIn("_Email_Look_Panel");
                            break;
                        case (int)ViewType.Email_ReSend:
                            entityType._Email_ReSend_Mgr.BringIn("_Email_ReSend_Panel");
                            break;
                        case (int)ViewType.Email_Write:
                            entityType._Email_Write_Mgr.BringIn("_Email_Write_Panel");
                            break;
                        // JianZhu_Duilie maps to _Jian_Zao_Dui_Lie_Mgr with a panel name that
                        // begins with two underscores. The show branch passes the same string.
                        case (int)ViewType.JianZhu_Duilie:
                            entityType._Jian_Zao_Dui_Lie_Mgr.BringIn("__Jian_Zao_Dui_Lie_Panel");
                            break;
                        case (int)ViewType.World_Duihua_Select:
                            entityType._World_Dia_LooK_Mgr.BringIn("_World_Dia_LooK");
                            break;
                        case (int)ViewType.Mubiao:
                            entityType._MuBiao_Mgr.BringIn("_MuBiao_Panel");
                            break;
                        // Attribute maps to _AttributeBg_Mgr with panel "_Attribute_Panel".
                        // LookUserAttribute, further down, is a different id with a different
                        // manager.
                        case (int)ViewType.Attribute:
                            entityType._AttributeBg_Mgr.BringIn("_Attribute_Panel");
                            break;
                        // Activity_DayNormal opens _Activity_Mgr with panel "_Activity_Panel_Mgr".
                        // In the radio-init branch the same id selects task button 1, as Task_Day
                        // does.
                        case (int)ViewType.Activity_DayNormal:
                            entityType._Activity_Mgr.BringIn("_Activity_Panel_Mgr");
                            break;
                        case (int)ViewType.Shop:
                            entityType._Shop_Mgr.BringIn("_Shop_Panel");
                            break;
                        // LookUser and LookUserAttribute are separate ids: this one uses
                        // _LookUser_Mgr, the other uses LookUserAttributeMgr.
                        case (int)ViewType.LookUser:
                            entityType._LookUser_Mgr.BringIn("_LookUser_Panel");
                            break;
                        case (int)ViewType.EqLvUp:
                            entityType._EqLvUp_Mgr.BringIn("_EqLvUp_Panel");
                            break;
                        // Apart from Primary, Task_Remind is the only case in this branch that
                        // calls bringAll instead of BringIn with a panel name. It has no guard, so
                        // it runs every time the id is listed.
                        case (int)ViewType.Task_Remind:
                            entityType._task_remind.bringAll();
                            break;
                        case (int)ViewType.Select_Occ:
                            entityType._Select_Occ_Mgr.BringIn("_Select_Occ_Panel");
                            break;
                        case (int)ViewType.LiaoTian:
                            entityType._LiaoTian_Mgr.BringIn("_LiaoTian_Panel");
                            break;
                        // Each ZhengZhan id (Bg, Da, Xiao, Create_DuiWu, DuiWu_Info, FbInfo), like
                        // JingGong_GongLue, has its own manager field. Listing ZhengZhan_Bg does
                        // not bring in ZhengZhan_Da or any other member of the group.
                        case (int)ViewType.ZhengZhan_Bg:
                            entityType._zhengzhan_bg_mgr.BringIn("_ZhengZhan_BG_Panel");
                            break;
                        case (int)ViewType.ZhengZhan_Da:
                            entityType._zhengzhan_da_mgr.BringIn("_ZhengZhan_Da_Panel");
                            break;
                        case (int)ViewType.ZhengZhan_Xiao:
                            entityType._zhengzhan_xiao_mgr.BringIn("_ZhengZhan_Xiao_Panel");
                            break;
                        case (int)ViewType.JingGong_GongLue:
                            entityType._jingong_gonglue_mgr.BringIn("_JinGong_GongLue_Panel");
                            break;
                        case (int)ViewType.ZhengZhan_Create_DuiWu:
                            entityType._zhengzhan_createduiwu_mgr.BringIn("_ZhengZhan_CreateDuiWu_Panel");
                            break;
                        case (int)ViewType.ZhengZhan_DuiWu_Info:
                            entityType._zhengzhan_duiwuinfo_mgr.BringIn("_ZhengZhan_DuiWuInfo_Panel");
                            break;
                        case (int)ViewType.GeRenSai:
                            entityType._genrensai_mgr.BringIn("_GeRenSai_Panel");
                            break;
                        case (int)ViewType.ZhengZhan_FbInfo:
                            entityType._zhengzhan_fbinfo_mgr.BringIn("_ZhengZhan_FBInfo_Panel");
                            break;
                        // View_Fight, View_More, View_Result_Bg and View_Single also open only
                        // their own panel each.
                        case (int)ViewType.View_Fight:
                            entityType._view_fight_mgr.BringIn("_View_Fight_Panel");
                            break;
                        case (int)ViewType.View_More:
                            entityType._view_more_mgr.BringIn("_View_More_Panel");
                            break;
                        case (int)ViewType.View_Result_Bg:
                            entityType._view_result_bg_mgr.BringIn("_View_Result_Bg_Panel");
                            break;
                        case (int)ViewType.View_Single:
                            entityType._view_single_mgr.BringIn("_View_Single_Panel");
                            break;
                        // Fruition and GlorysPanel each have one manager. GlorysPanel also selects
                        // building-row button 3 in the radio-init branch.
                        case (int)ViewType.Fruition:
                            entityType._Fruition_Mgr.BringIn("_Fruition_Panel");
                            break;
                        case (int)ViewType.GlorysPanel:
                            entityType._GlorysMgr.BringIn("_GlorysPanel");
                            break;
                        // CommonDialogue is the only case in this branch that logs after its
                        // BringIn, and the log does not change the flow. Its manager is
                        // _ShowDialogueMgr, which is separate from the _Dialogue_Mgr used for
                        // Dialogue.
                        case (int)ViewType.CommonDialogue:
                            entityType._ShowDialogueMgr.BringIn("_ShowDialoguePnael");
                            Debug.Log("打开通用对话框");
                            break;
                        // LookUserAttribute, ChiBi, CustomerService and CustomerServiceNavigation
                        // use entity members without a leading underscore.
                        // CustomerServiceNavigation's member has no Mgr suffix but is called the
                        // same way as the others.
                        case (int)ViewType.LookUserAttribute:
                            entityType.LookUserAttributeMgr.BringIn("LookUserAttributePanel");
                            break;
                        case (int)ViewType.ZhengZhanGongLue:
                            entityType._zhengzhan_gonglue_mgr.BringIn("_ZhengZhan_GongLue_Panel");
                            break;
                        case (int)ViewType.ChiBi:
                            entityType.ChiBiMgr.BringIn("ChiBiPanel");
                            break;
                        case (int)ViewType.CustomerService:
                            entityType.CustomerServiceMgr.BringIn("CustomerServicePanel");
                            break;
                        case (int)ViewType.CustomerServiceNavigation:
                            entityType.CustomerServiceNavigation.BringIn("CustomerServiceNavigationPanel");
                            break;
                        // General_Dialogue opens _tongyong_mgr, a third dialogue manager besides
                        // _Dialogue_Mgr and _ShowDialogueMgr.
                        case (int)ViewType.General_Dialogue:
                            entityType._tongyong_mgr.BringIn("_TongYong_Panel");
                            break;

                        case (int)ViewType.Lose_Note:
                            entityType._losenote_mgr.BringIn("_LoseNote_Panel");
                            break;
                        // help and GameHelpWindow are distinct ids with distinct managers,
                        // _helpMgr and _GameHelpMgr.
                        case (int)ViewType.help:
                            entityType._helpMgr.BringIn("helpPanel");
                            break;
                        // Effect opens _EffectMgr with "EffectPanel". Like "helpPanel", that panel
                        // name has no leading underscore.
                        case (int)ViewType.Effect:
                            entityType._EffectMgr.BringIn("EffectPanel");
                            break;
                        // Each HuoDong, HaoYouJiangLi and ZhuanPan window id maps one-to-one to a
                        // manager and a lower-case panel name with the same stem.
                        case (int)ViewType.HuoDongFrameWindow:
                            entityType._huodongframe_mgr.BringIn("_huodongframe_panel");
                            break;
                        case (int)ViewType.HuoDongJiangLiWindow:
                            entityType._huodongjiangli_mgr.BringIn("_huodongjiangli_panel");
                            break;
                        case (int)ViewType.HaoYouJiangLiWindow:
                            entityType._haoyoujiangli_mgr.BringIn("_haoyoujiangli_panel");
                            break;
                        case (int)ViewType.HaoYouJiangLi1Window:
                            entityType._haoyoujiangli_1_mgr.BringIn("_haoyoujiangli_1_panel");
                            break;
                        case (int)ViewType.HaoYouJiangLi2Window:
                            entityType._haoyoujiangli_2_mgr.BringIn("_haoyoujiangli_2_panel");
                            break;
                        case (int)ViewType.ZhuanPanWindow:
                            entityType._zhuanpan_mgr.BringIn("_zhuanpan_panel");
                            break;
                        case (int)ViewType.GameHelpWindow:
                            entityType._GameHelpMgr.BringIn("_GameHelpPanel");
                            break;
                        // fanpai, JianZhu_Bg_Tree_2 and GamePayWindow end this switch. In the show
                        // branch and the only-panel dismiss branch, these three take the opposite
                        // direction from the cases above them. Here they use the same one-argument
                        // form as the rest.
                        case (int)ViewType.fanpai:
                            entityType._fanpai_mgr.BringIn("_fanpai_panel");
                            break;  
                        case (int)ViewType.JianZhu_Bg_Tree_2:
                            entityType._JianZhu_Bg_Tree_2_Mgr.BringIn("_JianZhuBg_Tree_2_Panel");
                            break;
                        // GamePayWindow opens _GamePayMgr with panel "_GamePay91Panel". The panel
                        // name does not follow the view name, so check every branch that passes it
                        // before changing either one.
                        case (int)ViewType.GamePayWindow:
                            entityType._GamePayMgr.BringIn("_GamePay91Panel");
                            break;
                    }
                }
            }

            // Handled once the loops finish. An exception thrown by any BringIn leaves OnMessage
            // before this return.
            return true;
        }

        // Show message. It uses the same payload, storage, null check and loops as the add branch,
        // but every BringIn passes a MENU_DIRECTION. Most cases pass Backwards, and the final
        // three (fanpai, JianZhu_Bg_Tree_2, GamePayWindow) pass Forwards. Example: [Level] calls
        // _level_mgr.BringIn("_level_panel", Backwards), where the add branch calls
        // BringIn("_level_panel").
        if (telegram.Msg == (int)MsgType.ViewNavigation_View_ShowTag)
        {
            // Overwrites _ViewNavigation just as the add branch does, including with null.
            entityType._ViewNavigation = ((BehaviourObj<Dictionary<int, int[]>>)telegram._BehaObj).Bev;
            if (entityType._ViewNavigation == null)
                return true;

            // Iteration follows the add branch: keys are ignored, arrays are processed in element
            // order, unknown ids are skipped and a null array throws.
            foreach (KeyValuePair<int, int[]> item in entityType._ViewNavigation)
            {
                int[] IntArray = item.Value;
                for (int i = 0; i < IntArray.Length; i++)
                {
                    switch (IntArray[i])
                    {
                        // Primary takes no direction. It is the same guarded bringAll as in the
                        // add branch, so show and add behave identically for this id.
                        case (int)ViewType.Primary:
                            if (entityType._view_primary.ActiveTransBtn.StateName != "ShowPrimary")
                                entityType._view_primary.bringAll();
                            break;
                        case (int)ViewType.Level:
                            // From here on, each case pairs its id with the same manager and panel
                            // string as in the add branch. A new ViewType needs a case here, in
                            // the add branch and in both dismiss branches if it is to respond to
                            // all four messages.
                            entityType._level_mgr.BringIn("_level_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.GuanZhi:
                            entityType._GuanZhi_Mgr.BringIn("_GuanZhi_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengShui:
                            entityType._ZhengShui_Mgr.BringIn("_ZhengShui_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ShengWang:
                            entityType._ShengWangs_Mgr.BringIn("_ShengWang_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Wu_Pin:
                            entityType._Wu_Pin_Mgr.BringIn("_Wu_Pin_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Zhuang_Bei:
                            entityType._Zhuang_Bei_Mgr.BringIn("_Zhuang_Bei_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Xiu_Lian:
                            entityType._Xiu_Lian_Mgr.BringIn("_Xiu_Lian_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JianZhu_GuanDi:
                            entityType._JianZhu_Navigation_Mgr.BringIn("_JianZhuBg_GuanDi", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Magic_Navigation:
                            entityType._Magic_Navigation_Mgr.BringIn("_Magic_Navigation_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree:
                            entityType._JianZhu_Bg_Tree_Mgr.BringIn("_JianZhuBg_Tree_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JianZhu_Bg:
                            entityType._JianZhu_Bg_Mgr.BringIn("_JianZhuBg_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Magic_UnActived:
                            entityType._Magic_Book_Mgr.BringIn("_Magic_Book_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Magic_Actived: //该面板为使用炼妖壶道具激活炼妖树的界面
                            entityType._Magic_Book_User_Mgr.BringIn("_Magic_Book_User_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.TianFu:
                            entityType._Tian_Fu_Mgr.BringIn("_TianFu_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JiNeng:
                            entityType._Ji_Neng_Mgr.BringIn("_Ji_Neng_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Wear_Equip:
                            entityType._wear_equip_mgr.BringIn("_WearEquip_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Doff_Equip:
                            entityType._doff_equip_mgr.BringIn("_DoffEquip_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Zhuan_Shu:
                            // Zhuan_Shu logs before bringing its panel in. The log is the only
                            // difference from the add branch's Zhuan_Shu case apart from the
                            // direction.
                            Debug.Log("BRINGIN_BACK 专属");
                            entityType._Zhuan_Shu_Mgr.BringIn("_Zhuan_Shu_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Task_Navigation:
                            entityType._Task_Navigation_Mgr.BringIn("_Task_Navigation_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Task_Main:
                            entityType._Task_Main_Mgr.BringIn("_Task_Main_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Task_Day:
                            entityType._Task_Day_Mgr.BringIn("_Task_Day_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Charts_Navigation:
                            entityType._Charts_Navigation_Mgr.BringIn("_Charts_Navigation_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Charts:
                            entityType._Charts_Mgr.BringIn("_Charts_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.GongGao:
                            entityType._GongGao_Mgr.BringIn("_GongGao_Mgr_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Gift:
                            entityType._Gift_Mgr.BringIn("_Gift_Mgr_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Food:
                            entityType._Food_Mgr.BringIn("_Food_Mgr_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.MoFa:
                            entityType._MoFa_Mgr.BringIn("_MoFa_Mgr_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.World:
                            entityType._World_Mgr.BringIn("_World_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.World_Back:
                            entityType._World_Back_Mgr.BringIn("_World_Back_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.World_Duihua:
                            entityType._World_Dia_Mgr.BringIn("_World_Dia_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Dialogue:
                            entityType._Dialogue_Mgr.BringIn("_Dialogue_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.AreaCity:
                            entityType._AreaCity_Mgr.BringIn("_AreaCity_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Email_System:
                            entityType._Email_Mgr.BringIn("_Email_Mgr_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Email_Friends:
                            entityType._Eamil_Look_Mgr.BringIn("_Email_Look_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Email_ReSend:
                            entityType._Email_ReSend_Mgr.BringIn("_Email_ReSend_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Email_Write:
                            entityType._Email_Write_Mgr.BringIn("_Email_Write_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JianZhu_Duilie:
                            entityType._Jian_Zao_Dui_Lie_Mgr.BringIn("__Jian_Zao_Dui_Lie_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.World_Duihua_Select:
                            entityType._World_Dia_LooK_Mgr.BringIn("_World_Dia_LooK", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Mubiao:
                            entityType._MuBiao_Mgr.BringIn("_MuBiao_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Attribute:
                            entityType._AttributeBg_Mgr.BringIn("_Attribute_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Activity_DayNormal:
                            entityType._Activity_Mgr.BringIn("_Activity_Panel_Mgr", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Shop:
                            entityType._Shop_Mgr.BringIn("_Shop_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.LookUser:
                            entityType._LookUser_Mgr.BringIn("_LookUser_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.EqLvUp:
                            entityType._EqLvUp_Mgr.BringIn("_EqLvUp_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        // Task_Remind again calls bringAll with no direction, so show and add do
                        // the same thing for it.
                        case (int)ViewType.Task_Remind:
                            entityType._task_remind.bringAll();
                            break;
                        case (int)ViewType.Select_Occ:
                            entityType._Select_Occ_Mgr.BringIn("_Select_Occ_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.LiaoTian:
                            entityType._LiaoTian_Mgr.BringIn("_LiaoTian_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhan_Bg:
                            entityType._zhengzhan_bg_mgr.BringIn("_ZhengZhan_BG_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhan_Da:
                            entityType._zhengzhan_da_mgr.BringIn("_ZhengZhan_Da_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhan_Xiao:
                            entityType._zhengzhan_xiao_mgr.BringIn("_ZhengZhan_Xiao_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JingGong_GongLue:
                            entityType._jingong_gonglue_mgr.BringIn("_JinGong_GongLue_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhan_Create_DuiWu:
                            entityType._zhengzhan_createduiwu_mgr.BringIn("_ZhengZhan_CreateDuiWu_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhan_DuiWu_Info:
                            entityType._zhengzhan_duiwuinfo_mgr.BringIn("_ZhengZhan_DuiWuInfo_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.GeRenSai:
                            entityType._genrensai_mgr.BringIn("_GeRenSai_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhan_FbInfo:
                            entityType._zhengzhan_fbinfo_mgr.BringIn("_ZhengZhan_FBInfo_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.View_Fight:
                            entityType._view_fight_mgr.BringIn("_View_Fight_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.View_More:
                            entityType._view_more_mgr.BringIn("_View_More_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.View_Result_Bg:
                            entityType._view_result_bg_mgr.BringIn("_View_Result_Bg_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.View_Single:
                            entityType._view_single_mgr.BringIn("_View_Single_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Fruition:
                            entityType._Fruition_Mgr.BringIn("_Fruition_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.GlorysPanel:
                            entityType._GlorysMgr.BringIn("_GlorysPanel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.CommonDialogue:
                            // Unlike its add-branch case, CommonDialogue here has no log line; the
                            // panel string is identical.
                            entityType._ShowDialogueMgr.BringIn("_ShowDialoguePnael", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.LookUserAttribute:
                            entityType.LookUserAttributeMgr.BringIn("LookUserAttributePanel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhengZhanGongLue:
                            entityType._zhengzhan_gonglue_mgr.BringIn("_ZhengZhan_GongLue_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ChiBi:
                           entityType.ChiBiMgr. BringIn("ChiBiPanel", UIPanelManager.MENU_DIRECTION.Backwards);    
                            break;
                        case (int)ViewType.CustomerService:
                             entityType.CustomerServiceMgr.BringIn("CustomerServicePanel", UIPanelManager.MENU_DIRECTION.Backwards);   
                            break;
                        case (int)ViewType.CustomerServiceNavigation:
                            entityType.CustomerServiceNavigation.BringIn("CustomerServiceNavigationPanel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.General_Dialogue:
                            entityType._tongyong_mgr.BringIn("_TongYong_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;

                        case (int)ViewType.Lose_Note:
                            entityType._losenote_mgr.BringIn("_LoseNote_Panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.help:
                            entityType._helpMgr.BringIn("helpPanel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.Effect :
                            entityType._EffectMgr.BringIn("EffectPanel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.HuoDongFrameWindow:
                            entityType._huodongframe_mgr.BringIn("_huodongframe_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.HuoDongJiangLiWindow:
                            entityType._huodongjiangli_mgr.BringIn("_huodongjiangli_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.HaoYouJiangLiWindow:
                            entityType._haoyoujiangli_mgr.BringIn("_haoyoujiangli_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.HaoYouJiangLi1Window:
                            entityType._haoyoujiangli_1_mgr.BringIn("_haoyoujiangli_1_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.HaoYouJiangLi2Window:
                            entityType._haoyoujiangli_2_mgr.BringIn("_haoyoujiangli_2_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.ZhuanPanWindow:
                            entityType._zhuanpan_mgr.BringIn("_zhuanpan_panel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.GameHelpWindow:
                            entityType._GameHelpMgr.BringIn("_GameHelpPanel", UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        // fanpai passes Forwards, unlike the Backwards used by every case above,
                        // and JianZhu_Bg_Tree_2 and GamePayWindow below do the same. The
                        // only-panel dismiss branch reverses this, passing Backwards for these
                        // three ids and Forwards for the rest.
                        case (int)ViewType.fanpai:
                            entityType._fanpai_mgr.BringIn("_fanpai_panel", UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree_2:
                            entityType._JianZhu_Bg_Tree_2_Mgr.BringIn("_JianZhuBg_Tree_2_Panel", UIPanelManager.MENU_DIRECTION.Forwards);
                            break;	
  case (int)ViewType.GamePayWindow:
                            entityType._GamePayMgr.BringIn("_GamePay91Panel", UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                    }
                }
            }

            // Handled, so the base class never sees show messages.
            return true;
        }

        // Remove-all message. Payload handling is the same, but each listed id calls Dismiss()
        // with no argument on its manager, or dimissAll for Primary and Task_Remind. Example:
        // [Shop, Email_System] calls _Shop_Mgr.Dismiss() and then _Email_Mgr.Dismiss(). Only the
        // managers of listed ids are touched; a panel whose id is not in the arrays is left as it
        // is.
        if (telegram.Msg == (int)MsgType.ViewNavigation_RemoveAll_DefaultTag)
        {
            // The dismiss list is stored in _ViewNavigation too, replacing whatever list was
            // stored when panels were opened. Anything reading that field afterwards sees this
            // list.
            entityType._ViewNavigation = ((BehaviourObj<Dictionary<int, int[]>>)telegram._BehaObj).Bev;
            if (entityType._ViewNavigation == null)
                return true;

            foreach (KeyValuePair<int, int[]> item in entityType._ViewNavigation)
            {
                int[] IntArray = item.Value;
                for (int i = 0; i < IntArray.Length; i++)
                {
                    // Dismiss receives no panel name, so these cases pair each id only with a
                    // manager. The panel strings used by the add and show branches do not appear
                    // in either dismiss branch.
                    switch (IntArray[i])
                    {
                        // Because of the guard, the Primary id does nothing in this branch when
                        // StateName equals "ShowPrimary", just as in the add branches.
                        case (int)ViewType.Primary:
                            if (entityType._view_primary.ActiveTransBtn.StateName != "ShowPrimary")
                                entityType._view_primary.dimissAll();
                            break;
                        case (int)ViewType.Level:
                            // No direction is passed here, matching the add branch's one-argument
                            // BringIn. The only-panel branch passes Forwards instead.
                            entityType._level_mgr.Dismiss();
                            break;
                        case (int)ViewType.GuanZhi:
                            entityType._GuanZhi_Mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengShui:
                            entityType._ZhengShui_Mgr.Dismiss();
                            break;
                        case (int)ViewType.ShengWang:
                            entityType._ShengWangs_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Wu_Pin:
                            entityType._Wu_Pin_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Zhuang_Bei:
                            entityType._Zhuang_Bei_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Xiu_Lian:
                            entityType._Xiu_Lian_Mgr.Dismiss();
                            break;
                        case (int)ViewType.JianZhu_GuanDi:
                            entityType._JianZhu_Navigation_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Magic_Navigation:
                            entityType._Magic_Navigation_Mgr.Dismiss();
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree:
                            entityType._JianZhu_Bg_Tree_Mgr.Dismiss();
                            break;
                        case (int)ViewType.JianZhu_Bg:
                            entityType._JianZhu_Bg_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Magic_UnActived:
                            entityType._Magic_Book_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Magic_Actived: //该面板为使用炼妖壶道具激活炼妖树的界面
                            entityType._Magic_Book_User_Mgr.Dismiss();
                            break;
                        case (int)ViewType.TianFu:
                            entityType._Tian_Fu_Mgr.Dismiss();
                            break;
                        case (int)ViewType.JiNeng:
                            entityType._Ji_Neng_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Wear_Equip:
                            entityType._wear_equip_mgr.Dismiss();
                            break;
                        case (int)ViewType.Doff_Equip:
                            entityType._doff_equip_mgr.Dismiss();
                            break;
                        // Zhuan_Shu logs before dismissing; the log has no effect on what is
                        // dismissed.
                        case (int)ViewType.Zhuan_Shu:
                            Debug.Log("DISMISS 专属");
                            entityType._Zhuan_Shu_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Task_Navigation:
                            entityType._Task_Navigation_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Task_Main:
                            entityType._Task_Main_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Task_Day:
                            entityType._Task_Day_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Charts_Navigation:
                            entityType._Charts_Navigation_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Charts:
                            entityType._Charts_Mgr.Dismiss();
                            break;
                        case (int)ViewType.GongGao:
                            entityType._GongGao_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Gift:
                            entityType._Gift_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Food:
                            entityType._Food_Mgr.Dismiss();
                            break;
                        case (int)ViewType.MoFa:
                            entityType._MoFa_Mgr.Dismiss();
                            break;
                        // Dismissing World dismisses only _World_Mgr. World_Back, World_Duihua and
                        // World_Duihua_Select must be listed separately to be dismissed.
                        case (int)ViewType.World:
                            entityType._World_Mgr.Dismiss();
                            break;
                        case (int)ViewType.World_Back:
                            entityType._World_Back_Mgr.Dismiss();
                            break;
                        case (int)ViewType.World_Duihua:
                            entityType._World_Dia_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Dialogue:
                            entityType._Dialogue_Mgr.Dismiss();
                            break;
                        case (int)ViewType.AreaCity:
                            entityType._AreaCity_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Email_System:
                            entityType._Email_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Email_Friends:
                            entityType._Eamil_Look_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Email_ReSend:
                            entityType._Email_ReSend_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Email_Write:
                            entityType._Email_Write_Mgr.Dismiss();
                            break;
                        case (int)ViewType.JianZhu_Duilie:
                            entityType._Jian_Zao_Dui_Lie_Mgr.Dismiss();
                            break;
                        case (int)ViewType.World_Duihua_Select:
                            entityType._World_Dia_LooK_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Mubiao:
                            entityType._MuBiao_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Attribute:
                            entityType._AttributeBg_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Activity_DayNormal:
                            entityType._Activity_Mgr.Dismiss();
                            break;
                        case (int)ViewType.Shop:
                            entityType._Shop_Mgr.Dismiss();
                            break;
                        case (int)ViewType.LookUser:
                            entityType._LookUser_Mgr.Dismiss();
                            break;
                        case (int)ViewType.EqLvUp:
                            entityType._EqLvUp_Mgr.Dismiss();
                            break;
                        // Task_Remind calls dimissAll, the counterpart of bringAll in the add
                        // branches, without a guard.
                        case (int)ViewType.Task_Remind:
                            entityType._task_remind.dimissAll();
                            break;
                        case (int)ViewType.Select_Occ:
                            entityType._Select_Occ_Mgr.Dismiss();
                            break;
                        case (int)ViewType.LiaoTian:
                            entityType._LiaoTian_Mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhan_Bg:
                            entityType._zhengzhan_bg_mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhan_Da:
                            entityType._zhengzhan_da_mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhan_Xiao:
                            entityType._zhengzhan_xiao_mgr.Dismiss();
                            break;
                        case (int)ViewType.JingGong_GongLue:
                            entityType._jingong_gonglue_mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhan_Create_DuiWu:
                            entityType._zhengzhan_createduiwu_mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhan_DuiWu_Info:
                            entityType._zhengzhan_duiwuinfo_mgr.Dismiss();
                            break;
                        case (int)ViewType.GeRenSai:
                            entityType._genrensai_mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhan_FbInfo:
                            entityType._zhengzhan_fbinfo_mgr.Dismiss();
                            break;
                        case (int)ViewType.View_Fight:
                            entityType._view_fight_mgr.Dismiss();
                            break;
                        case (int)ViewType.View_More:
                            entityType._view_more_mgr.Dismiss();
                            break;
                        case (int)ViewType.View_Result_Bg:
                            entityType._view_result_bg_mgr.Dismiss();
                            break;
                        case (int)ViewType.View_Single:
                            entityType._view_single_mgr.Dismiss();
                            break;
                        case (int)ViewType.Fruition:
                            entityType._Fruition_Mgr.Dismiss();
                            break;
                        case (int)ViewType.GlorysPanel:
                            entityType._GlorysMgr.Dismiss();
                            break;
                        case (int)ViewType.CommonDialogue:
                            entityType._ShowDialogueMgr.Dismiss();
                            break;
                        case (int)ViewType.LookUserAttribute:
                            entityType.LookUserAttributeMgr.Dismiss();
                            break;
                        case (int)ViewType.ZhengZhanGongLue:
                            entityType._zhengzhan_gonglue_mgr.Dismiss();
                            break;
                        case (int)ViewType.ChiBi:
                            entityType.ChiBiMgr.Dismiss();
                            break;
                        case (int)ViewType.CustomerService:
                            entityType.CustomerServiceMgr.Dismiss();
                            break;
                        case (int)ViewType.CustomerServiceNavigation:
                            entityType.CustomerServiceNavigation.Dismiss();
                            break;
                        case (int)ViewType.General_Dialogue:
                            entityType._tongyong_mgr.Dismiss();
                            break;

                        case (int)ViewType.Lose_Note:
                            entityType._losenote_mgr.Dismiss();
                            break;
                        case (int)ViewType.help:
                            entityType._helpMgr.Dismiss();
                            break;
                        case (int)ViewType.Effect:
                            entityType._EffectMgr.Dismiss();
                            break;
                        case (int)ViewType.HuoDongFrameWindow:
                            entityType._huodongframe_mgr.Dismiss();
                            break;
                        case (int)ViewType.HuoDongJiangLiWindow:
                            entityType._huodongjiangli_mgr.Dismiss();
                            break;
                        case (int)ViewType.HaoYouJiangLiWindow:
                            entityType._haoyoujiangli_mgr.Dismiss();
                            break;
                        case (int)ViewType.HaoYouJiangLi1Window:
                            entityType._haoyoujiangli_1_mgr.Dismiss();
                            break;
                        case (int)ViewType.HaoYouJiangLi2Window:
                            entityType._haoyoujiangli_2_mgr.Dismiss();
                            break;
                        case (int)ViewType.ZhuanPanWindow:
                            entityType._zhuanpan_mgr.Dismiss();
                            break;
                        case (int)ViewType.GameHelpWindow:
                            entityType._GameHelpMgr.Dismiss();
                            break;
                        case (int)ViewType.fanpai:
                            entityType._fanpai_mgr.Dismiss();
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree_2:
                            entityType._JianZhu_Bg_Tree_2_Mgr.Dismiss();
                            break;
                        case (int)ViewType.GamePayWindow:
                            entityType._GamePayMgr.Dismiss();
                            break;
                    }
                }
            }

            // Handled; nothing is passed to the base class.
            return true;
        }

        // Only-panel dismiss message. It works like remove-all, but each manager's Dismiss
        // receives a direction: Forwards for most ids and Backwards for fanpai, JianZhu_Bg_Tree_2
        // and GamePayWindow. Primary and Task_Remind still call dimissAll without a direction.
        // Example: [Level, fanpai] calls _level_mgr.Dismiss(Forwards) and then
        // _fanpai_mgr.Dismiss(Backwards).
        if (telegram.Msg == (int)MsgType.ViewNavigation_remove_OnlyPanel_DefaultTag)
        {
            // Overwrites _ViewNavigation like the other dictionary branches. A null payload is
            // accepted and reported as handled.
            entityType._ViewNavigation = ((BehaviourObj<Dictionary<int, int[]>>)telegram._BehaObj).Bev;
            if (entityType._ViewNavigation == null)
                return true;

            // The loop rules match the other three branches: values only, element order within an
            // array, unknown ids skipped and null arrays throwing.
            foreach (KeyValuePair<int, int[]> item in entityType._ViewNavigation)
            {
                int[] IntArray = item.Value;
                for (int i = 0; i < IntArray.Length; i++)
                {
                    switch (IntArray[i])
                    {
                        // Primary uses the same guarded dimissAll as remove-all, so the two
                        // dismiss messages treat this id alike.
                        case (int)ViewType.Primary:
                            if (entityType._view_primary.ActiveTransBtn.StateName != "ShowPrimary")
                                entityType._view_primary.dimissAll();
                            break;
                        case (int)ViewType.Level:
                            // Dismiss with Forwards. The show branch uses Backwards for the same
                            // id, so each of these ids is shown Backwards and dismissed Forwards
                            // by this message.
                            entityType._level_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.GuanZhi:
                            entityType._GuanZhi_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengShui:
                            entityType._ZhengShui_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ShengWang:
                            entityType._ShengWangs_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Wu_Pin:
                            entityType._Wu_Pin_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Zhuang_Bei:
                            entityType._Zhuang_Bei_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Xiu_Lian:
                            entityType._Xiu_Lian_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JianZhu_GuanDi:
                            entityType._JianZhu_Navigation_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Magic_Navigation:
                            entityType._Magic_Navigation_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree:
                            entityType._JianZhu_Bg_Tree_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JianZhu_Bg:
                            entityType._JianZhu_Bg_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Magic_UnActived:
                            entityType._Magic_Book_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Magic_Actived: //该面板为使用炼妖壶道具激活炼妖树的界面
                            entityType._Magic_Book_User_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.TianFu:
                            entityType._Tian_Fu_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JiNeng:
                            entityType._Ji_Neng_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        // Wear_Equip and Doff_Equip each log a line before dismissing. The logs do
                        // not change what is dismissed.
                        case (int)ViewType.Wear_Equip:
                            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@ _Wear_Equip_Mgr");
                            entityType._wear_equip_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Doff_Equip:
                            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@ _Doff_Equip_Mgr");
                            entityType._doff_equip_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Zhuan_Shu:
                            entityType._Zhuan_Shu_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Task_Navigation:
                            entityType._Task_Navigation_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Task_Main:
                            entityType._Task_Main_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Task_Day:
                            entityType._Task_Day_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Charts_Navigation:
                            entityType._Charts_Navigation_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Charts:
                            entityType._Charts_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.GongGao:
                            entityType._GongGao_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Gift:
                            entityType._Gift_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Food:
                            entityType._Food_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.MoFa:
                            entityType._MoFa_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.World:
                            entityType._World_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.World_Back:
                            entityType._World_Back_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.World_Duihua:
                            entityType._World_Dia_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Dialogue:
                            entityType._Dialogue_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.AreaCity:
                            entityType._AreaCity_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Email_System:
                            entityType._Email_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Email_Friends:
                            entityType._Eamil_Look_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Email_ReSend:
                            entityType._Email_ReSend_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Email_Write:
                            entityType._Email_Write_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JianZhu_Duilie:
                            entityType._Jian_Zao_Dui_Lie_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.World_Duihua_Select:
                            entityType._World_Dia_LooK_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Mubiao:
                            entityType._MuBiao_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Attribute:
                            entityType._AttributeBg_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Activity_DayNormal:
                            entityType._Activity_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Shop:
                            entityType._Shop_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.LookUser:
                            entityType._LookUser_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.EqLvUp:
                            entityType._EqLvUp_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        // Task_Remind takes dimissAll here as well, so both dismiss messages treat
                        // it the same.
                        case (int)ViewType.Task_Remind:
                            entityType._task_remind.dimissAll();
                            break;
                        case (int)ViewType.Select_Occ:
                            entityType._Select_Occ_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.LiaoTian:
                            entityType._LiaoTian_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhan_Bg:
                            entityType._zhengzhan_bg_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhan_Da:
                            entityType._zhengzhan_da_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhan_Xiao:
                            entityType._zhengzhan_xiao_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.JingGong_GongLue:
                            entityType._jingong_gonglue_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhan_Create_DuiWu:
                            entityType._zhengzhan_createduiwu_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhan_DuiWu_Info:
                            entityType._zhengzhan_duiwuinfo_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.GeRenSai:
                            entityType._genrensai_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhan_FbInfo:
                            entityType._zhengzhan_fbinfo_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.View_Fight:
                            entityType._view_fight_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.View_More:
                            entityType._view_more_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.View_Result_Bg:
                            entityType._view_result_bg_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.View_Single:
                            entityType._view_single_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Fruition:
                            entityType._Fruition_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.GlorysPanel:
                            entityType._GlorysMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.CommonDialogue:
                            entityType._ShowDialogueMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.LookUserAttribute:
                            entityType.LookUserAttributeMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhengZhanGongLue:
                            entityType._zhengzhan_gonglue_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ChiBi:
                            entityType.ChiBiMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.CustomerService:
                            entityType.CustomerServiceMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.CustomerServiceNavigation:
                            entityType.CustomerServiceNavigation.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.General_Dialogue:
                            entityType._tongyong_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;

                        case (int)ViewType.Lose_Note:
                            entityType._losenote_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.help:
                            entityType._helpMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.Effect:
                            entityType._EffectMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.HuoDongFrameWindow:
                            entityType._huodongframe_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.HuoDongJiangLiWindow:
                            entityType._huodongjiangli_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.HaoYouJiangLiWindow:
                            entityType._haoyoujiangli_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.HaoYouJiangLi1Window:
                            entityType._haoyoujiangli_1_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.HaoYouJiangLi2Window:
                            entityType._haoyoujiangli_2_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.ZhuanPanWindow:
                            entityType._zhuanpan_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        case (int)ViewType.GameHelpWindow:
                            entityType._GameHelpMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Forwards);
                            break;
                        // fanpai, JianZhu_Bg_Tree_2 and GamePayWindow reverse the pattern of the
                        // cases above: Backwards here, after Forwards in the show branch.
                        case (int)ViewType.fanpai:
                            entityType._fanpai_mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.JianZhu_Bg_Tree_2:
                            entityType._JianZhu_Bg_Tree_2_Mgr.Dismiss(UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                        case (int)ViewType.GamePayWindow:
                            entityType._GamePayMgr.Dismiss(UIPanelManager.MENU_DIRECTION.Backwards);
                            break;
                    }
                }
            }

            // Handled. The base OnMessage only receives messages that none of the five checks
            // matched.
            return true;
        }

        // Every other Msg value ends here. The base State decides whether the telegram is handled,
        // and its boolean is returned unchanged.
        return base.OnMessage(entityType, telegram);
    }
}
