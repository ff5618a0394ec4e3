// The start: the host's part of the game. For each scene it makes the objects the scene holds and sets the
// few values the scene's inspector sets, answers Application.LoadLevel by loading the named scene, runs the
// frame loop, and takes typed commands on standard input:
//   press NAME [N]      press the control named NAME (SCREEN/NAME: the one under the object SCREEN; the Nth of that name)
//   type NAME TEXT      type TEXT into the field (or text) named NAME
//   slide NAME VALUE    drag the slider named NAME to VALUE (0 to 1); a list: scroll it there and let go
//   drag NAME TARGET    drag the control named NAME onto the control TARGET and let it go there
//   wait N              run N frames
//   sleep SECONDS       run frames for that many seconds
//   message OBJECT METHOD TEXT   what a platform SDK does through UnitySendMessage: call METHOD(TEXT) on OBJECT
//   show                print what the screens show: the shown texts, panels and buttons, and the dialogs
//   quit
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using UnityEngine;
using EasyMotion2D;

public class Player
{
    // The fight machinery, each object named after its MATCHINES_ID: the War scene, which Zhengzhan loads into the City on
    // its first frame (the factory links City controls, _taskButton and _JinGongLue, and a fight's stream, 230/100,
    // lands in the buffer its Start makes).
    static readonly string[][] War = {
        new[] { "ACTORS_SELF", "ActorsMgr" },
        new[] { "ACTORS_TARGET", "ActorsMgr" },
        new[] { "SKILLS", "SkillsMgr" },
        new[] { "EFFECTS_ONE", "EffectsMgr" },
        new[] { "EFFECTS_TWO", "EffectsMgr" },
        new[] { "EFFECTS_THREE", "EffectsMgr" },
        new[] { "PSVSKILL", "PsvSkillMgr" },
        new[] { "BUFFER", "BufferMgr" },
        new[] { "FIGHT_FACTORY", "FightFactoryMgr" },
    };

    // Scene → its objects: a root object's name and its components; "Parent/Child" puts an object under another. Each scene
    // that runs while a session is open holds SocketError (1002), which shows a lost connection.
    static readonly Dictionary<string, string[][]> Scenes = new Dictionary<string, string[][]>
    {
        { "Land", new[] {
            new[] { "Main Camera", "UnityEngine.Camera" },
            new[] { "UIManager", "UIManager" },
            new[] { "GameDatas", "GameDatas" },
            new[] { "DontDes", "DontDes", "ClientToServer" },
            new[] { "DontDes/ReceiveModel", "ReceiveModel" },
            new[] { "DontDes/ScreenLock", "ScreenLock" },
            new[] { "DontDes/DialogueModel", "DialogueModel" },
            new[] { "SocketError", "SocketError" },
            new[] { "LoginModel", "LoginModel" },
            new[] { "ServerListModel", "ServerListModel" },
            new[] { "LoginSdk", "LoginSdk" },
            new[] { "UpdateUser", "UpdateUser" },
        } },
        { "Update", new[] {
            new[] { "Main Camera", "UnityEngine.Camera" },
            new[] { "UIManager", "UIManager" },
            new[] { "UpdateDataBase", "UpdateDataBase" },
            new[] { "UpdataDataBaseBar", "UpdataDataBaseBar" },
            new[] { "SocketError", "SocketError" },
        } },
        // The fight machinery (Zhengzhan's ToWar, on its first frame, loads it into the City).
        { "War", War },
        { "Task", new[] {
            new[] { "TaskOne", "TaskOne" },
            new[] { "SocketError", "SocketError" },
        } },
        // The intro fight: an actor object is named after its SIMULATEACTOR_ID (heroes ACTOR_0..4, monsters
        // ACTOR_5..6), a SimulateAT after its MATCHINES_ID.
        { "SimulateFight", new[] {
            new[] { "ACTOR_0", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "ACTOR_1", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "ACTOR_2", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "ACTOR_3", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "ACTOR_4", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "ACTOR_5", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "ACTOR_6", "EasyMotion2D.SpriteAnimation", "SimulateActors" },
            new[] { "SIMULATEACTOR", "SimulateAT" },
            new[] { "SIMULATETARGET", "SimulateAT" },
            new[] { "SimulateSkill", "SimulateSkill" },
            new[] { "SimulateAudio", "SimulateAudio" },
            new[] { "SimulateButton", "SimulateButton" },
            new[] { "SimulateFight", "SimulateFight" },
            new[] { "SocketError", "SocketError" },
        } },
        { "loadCityProgress", new[] {
            new[] { "loadCityProgress", "loadCityProgress" },
            new[] { "SocketError", "SocketError" },
        } },
        // The City: each screen entity and helper on an object named after it (Land's DontDes objects stay).
        { "City", new[] {
            new[] { "Main Camera", "UnityEngine.Camera" },
            new[] { "UIManager", "UIManager" },
        }.Concat(Each(@"ViewNavigation UpdataViewItem CityAudioMgr PlaySounds NewUserTask Activity AppendBuildSock Arena ArenaSave
            BagSpace BuildingCd BuildingLevelUp ChangeEquip Charts CleanCd College Convm CreateDuWu CreateName CreateViewItem DayJob
            DayReward DuiWuInfo Email FoodBuy FoodPriceChange FoodSell Fruition FuBenMiaoShu Gainm GameHelp GamePay GameSetting GeRenSai
            Geminla GeneralDialogue GetPay Gift Glorys Gonglue GovernmentUp GovmentSave HaoYouJiangLi HaoYouJiangLi_1 HaoYouJiangLi_2
            HuoDongFrame HuoDongJiangLi ItemSave ItemSell JinGongLue LookUserAttribute MSG RandomSend RepairEquip Replenish
            Repute Revenue RevenueSave Strategy SystemMsg SystemShop TaskInfo TaskRemind TongYong Training ZZDa ZZXiao Zhengzhan
            ZhuanPan View_Fight View_Result_Bg View_Single View_More LoseNote FanPai ViewPrimary SocketError splitTalk"))
            // the buy entity under the protocol root, where a reputation row looks for it
            .Concat(new[] { new[] { "MdmCode" }, new[] { "MdmCode/ItemBy", "ItemBy" }, new[] { "UiViewRoot", "CityScene" } }).ToArray() },
    };

    // The City's control arrays whose counts its code fixes ("Class.field count") and list-row prefabs ("Class.field
    // Components"): the navigation radios each handler
    // indexes, Geminla's ten sockets, GamePay's six pay levels, College's three talents (ids 2-4 of an occupation's
    // five), CreateName's six occupations, the turntable's nine prizes (40 degrees a slot), the three digits of a path and
    // the hero's seven equipment slots (0-6, an item's Type); the events frame's wheel data, empty until fetched (a serialized
    // array is never null).
    // The building screen: three feature-button slots and the button's prefab, the world's fifteen cities (as DialogueSprite
    // tells them), a plot page's sixteen slots and a plot material for each of the six countries its state table knows.
    // "Comp*N": each array of the prefab's (last named) component holds N (a reputation row's items: twelve for the 16-column tables
    // of occupations 1, 2 and 5, eight for the others; a four-item row of the rank shop and of the bag).
    // The activity screen's five reward-tier buttons (a number chosen: the sources do not fix it) and its task rows; the
    // daily-task rows.
    // The help list's topic container and its buttons, each with its label.
    // The mail and leaderboard rows.
    // The card flip's six cards (a peek button, a flip button, their sprites and a point for each) and its two card animations.
    // The arena's five opponents and its report row; the team list's row, the team room's four kick points (chairs 1-4),
    // its buttons' prefabs and five seats; the tactics' five targets, two extremes and eight attributes.
    // The campaign's chapter and stage rows (three buttons a row, MapSys), the chapter text, a drop row, a recorded clear and
    // the four places of the recorded clears.
    // The multi-fight result's row.
    static readonly string[] Arrays = (@"ViewNavigation._JianZhu_Navigation_Btns 4 ViewNavigation._Magic_Navigation_Btns 5
        ViewNavigation._Task_Navigation_Btns 3 ViewNavigation._Email_Navigation_Btns 6 ViewNavigation._ServiceRadioButtons 3
        Geminla.GeminLaBtns 10 Geminla._GeminLaLevelTexts 10 Geminla._GeminLaNumTexts 10 GamePay._payButtons 6
        GameHelp.ContinerObj UIListItemContainer GameHelp.ButtonObj UIButton,SpriteText
        College.TalentBtns 3 CreateName._Buttons 6 ZhuanPan.goodsLabels 9 ZhuanPan.sbgs 9 BuildingLevelUp._pathSprites 3
        TaskInfo._mainListItem TaskMainItem BuildingCd._Cd_Item_Normal CdItemNormal BuildingCd._Cd_Item_Create CdItemCreate
        BuildingLevelUp.Slots 3 BuildingLevelUp._levelUpPrefab UIButton BuildingLevelUp._WordCityBtns 15 BuildingLevelUp._WordCitySprites 15
        BuildingLevelUp._WorldFaceSprites 15 BuildingLevelUp._AreaItems 16 BuildingLevelUp._AreaButtons 16 BuildingLevelUp._AreaSprites 16
        BuildingLevelUp._AreaNames 16 BuildingLevelUp._AreaBgs 16 BuildingLevelUp._materials 6
        Repute._ShengWang_Prefab_Three ShengWangItem*12 Repute._ShengWang_Prefab_Two ShengWangItem*8 Glorys.itemObj wupinItem*4
        ItemSave._item_btns 7 ItemSave._item_sprites 7 ItemSave.itemObj wupinItem*4 SystemShop.itemObj wupinItem*4
        CreateName._talkItem UIListItemContainer,talkListItem Fruition._fruItem chengjiuItem College.SkillBtns 4 College._SkillText 4 College._SkillDragItem SimpleSprite
        College.SkillsItemOpen 4 College._oneSzGroup 3 College._twoSzGroup 3 College._threeSzGroup 3 College._fourSzGroup 3
        HuoDongFrame.jifenxinxi 0
        Activity._hsButtons 5 Activity._ListItem UIListItemContainer,hsItem DayJob._dayListItem TaskDayItem
        Email._emailListItem UIListItemContainer,EmailItem Charts._chatslistItem UIListItemContainer,PaiHangItem
        GeRenSai.names 5 GeRenSai.levels 5 GeRenSai.types 5 GeRenSai.paimings 5 GeRenSai.tiaozhans 5 GeRenSai.aaPoints 5
        GeRenSai.zhanbaoObj UIListItemContainer,ZBItem CreateDuWu.duiwuPrefab UIListItemContainer,DuiWuItem
        DuiWuInfo.tirenBtn 4 DuiWuInfo.tirenBtnPoints 4 DuiWuInfo.jiesan_lidui_prefab UIButton,SimpleSprite DuiWuInfo.kzPrefab UIButton
        DuiWuInfo.tirenbtnPrefab UIButton DuiYuanInfoItem.tianfus 5 DuiYuanInfoItem.names 5 DuiYuanInfoItem.zhiyes 5
        DuiYuanInfoItem.lvs 5 DuiYuanInfoItem.countries 5 DuiYuanInfoItem.ILvs 5 DuiYuanInfoItem.readyBtns 5 DuiYuanInfoItem.jiuxus 5
        Strategy._Targets 5 Strategy._MinMaxs 2 Strategy._Attributes 8
        FanPai._toukanbtns 6 FanPai._toukansprites 6 FanPai._fanpaibtns 6 FanPai._fanpaisprites 6 FanPai._dipaiPoints 6 FanPai._toukanAnimation TKAnimScript FanPai._fanpaiAnimation FPAnimScript
        ZZDa.itemObjFirst UIListItemContainer,GuanKaItem*3 ZZDa.itemObj UIListItemContainer,GuanKaItem*3 ZZDa.textObj GuanKaInfoItem
        ZZXiao.itemObjFirst GuanKaItem*3 ZZXiao.itemObj GuanKaItem*3 FuBenMiaoShu.diaoluoPrefab DiaoluoItem Gonglue.objPrefab GongLueItem Gonglue.points 4
        View_More.moreResultPrefab MoreResultItem")
        .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

    // Panels an entity holds that a panel manager brings in by name ("Class.field Class.manager panelName"): the
    // entity's panel is put under the manager with that name.
    static readonly string[] Panels = (@"GovmentSave._guanZhiPanel ViewNavigation._GuanZhi_Mgr _GuanZhi_Panel
        Convm._mofaPanel ViewNavigation._MoFa_Mgr _MoFa_Mgr_Panel
        RevenueSave._RevenueSavePanel ViewNavigation._ZhengShui_Mgr _ZhengShui_Panel Training._trainingPnael ViewNavigation._Xiu_Lian_Mgr _Xiu_Lian_Panel
        Repute._ShengWangPanel ViewNavigation._ShengWangs_Mgr _ShengWang_Panel Glorys._GlorysPanel ViewNavigation._GlorysMgr _GlorysPanel
        Fruition._frnPnael ViewNavigation._Fruition_Mgr _Fruition_Panel College._jinengPanel ViewNavigation._Ji_Neng_Mgr _Ji_Neng_Panel
        College._tianFuPanel ViewNavigation._Tian_Fu_Mgr _TianFu_Panel College._zhuanShuPanel ViewNavigation._Zhuan_Shu_Mgr _Zhuan_Shu_Panel
        SystemShop._SystemShopPanel ViewNavigation._Shop_Mgr _Shop_Panel Charts._NavigationPanel ViewNavigation._Charts_Navigation_Mgr _Charts_Navigation_Panel")
        .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>One object for each component named, the object named after it.</summary>
    static IEnumerable<string[]> Each(string components)
    {
        return components.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(c => new[] { c, c });
    }

    public string host;
    public int port;
    readonly TextWriter output;

    public Player(string host, int port, TextWriter output)
    {
        this.host = host;
        this.port = port;
        this.output = output;
        PlayerLoop.SceneLoader = Load;
        PlayerLoop.Linked = Linked;
        AssetBundle.Art = Figure;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    void Load(string scene)
    {
        string[][] objects;
        if (!Scenes.TryGetValue(scene, out objects))
        {
            output.WriteLine("scene " + scene + " is not in the build");
            return;
        }
        Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        foreach (string[] spec in objects)
        {
            string name = spec[0];
            int slash = name.LastIndexOf('/');
            GameObject obj = new GameObject(slash < 0 ? name : name.Substring(slash + 1));
            if (slash >= 0)
            {
                obj.transform.parent = made[name.Substring(0, slash)].transform;
            }
            made[name] = obj;
            for (int i = 1; i < spec.Length; i++)
            {
                Type type = PlayerLoop.FindType(spec[i]);
                if (type == null)
                {
                    output.WriteLine("no component " + spec[i] + " in the build");
                    continue;
                }
                Inspector(obj.AddComponent(type));
            }
        }
    }

    // "Class.field" of the scene's object named after the class.
    static Component Field(string name)
    {
        string[] field = name.Split('.');
        GameObject obj = GameObject.Find(field[0]);
        Component c = obj == null ? null : obj.GetComponent(field[0]);
        return c == null ? null : (Component)c.GetType().GetField(field[1]).GetValue(c);
    }

    // The values a scene's inspector sets.
    void Inspector(Component c)
    {
        ServerListModel list = c as ServerListModel;
        if (list != null)
        {
            list.ullcItem = PlayerLoop.Prefab("ullcItem", typeof(UIButton), typeof(SimpleSprite), typeof(SimpleSprite));
            list.serverStateTextures = new[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
        }
        SocketError error = c as SocketError;
        if (error != null)
        {
            error.IsShowDialogue = true;
        }
        NewUserTask guide = c as NewUserTask;
        if (guide != null)
        {
            guide._taskRemindSprite = PlayerLoop.Prefab("taskRemindSprite", typeof(UIButton), typeof(SimpleSprite), typeof(BoxCollider));
            guide._taskRemindSprite.AddComponent<taskAim>().trans = guide._taskRemindSprite.transform;
            guide._TaskRemindText = PlayerLoop.Prefab("TaskRemindText", typeof(SpriteText));
            guide._TaskRemindText.AddComponent<SimpleSprite>();
            guide._TaskFinishPrefab = PlayerLoop.Prefab("TaskFinishPrefab", typeof(SpriteText), typeof(UIButton));
        }
        // The reminder's toggle and panel, which the tutorial watches too (taskOneTaskHit, EnforceGetTaskResult): one
        // control each, the toggle's two states as its handlers name them.
        TaskRemind remind = c as TaskRemind;
        if (remind != null)
        {
            NewUserTask tutorial = Made<NewUserTask>("NewUserTask");
            tutorial._taskRemindBtn = remind._taskRemindBtn = Child<UIStateToggleBtn>(c, "_taskRemindBtn");
            remind._taskRemindBtn.stateNames = new[] { "HidePrimary", "ShowPrimary" };
            remind._taskRemindMgr = Child<UIPanelManager>(c, "_taskRemindMgr");
            tutorial._TaskRemind_Panel = remind._taskRemindPanel = Child<UIPanel>(remind._taskRemindMgr, "_TaskRemind_Panel");
        }
        // Sized arrays (the engine stand-in's links fill each slot with a control) and list-row prefabs (of the components named).
        for (int i = 0; i < Arrays.Length; i += 2)
        {
            string[] field = Arrays[i].Split('.');
            FieldInfo f = c.GetType().Name == field[0] ? c.GetType().GetField(field[1]) : null;
            if (f != null && char.IsDigit(Arrays[i + 1][0]))
            {
                f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), int.Parse(Arrays[i + 1])));
            }
            else if (f != null)
            {
                string[] spec = Arrays[i + 1].Split('*');
                GameObject prefab = PlayerLoop.PrefabOf(field[1], spec[0].Split(',').Select(PlayerLoop.FindType).ToArray());
                if (spec.Length > 1) Size(prefab.GetComponent(PlayerLoop.FindType(spec[0].Split(',').Last())), int.Parse(spec[1]));
                f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)prefab : prefab.GetComponent(f.FieldType));
            }
        }
        // the team room's five seats: the member texts and ready toggles the room's rows hold
        DuiWuInfo team = c as DuiWuInfo;
        if (team != null)
        {
            team.readyToggleBtn = Child<DuiYuanInfoItem>(c, "readyToggleBtn").gameObject;
            Inspector(team.readyToggleBtn.GetComponent<DuiYuanInfoItem>());
        }
        BuildingLevelUp building = c as BuildingLevelUp;
        if (building != null)
        {
            // the building's picture and the world map's area marker: each a DialogueSprite on a sprite
            building._build_Sprite = Child<SimpleSprite>(c, "_build_Sprite").gameObject.AddComponent<DialogueSprite>();
            building._Area_Sprite = Child<SimpleSprite>(c, "_Area_Sprite").gameObject.AddComponent<DialogueSprite>();
        }
        College college = c as College;
        if (college != null)
        {
            // the skill table's row: four skill buttons, each with its icon and a box to drag it by
            GameObject row = PlayerLoop.Prefab("_Ji_Neng_Item");
            JiNengItems items = row.AddComponent<JiNengItems>();
            items._btns = new UIRadioBtn[4];
            items._sprites = new SimpleSprite[4];
            for (int i = 0; i < 4; i++)
            {
                GameObject button = PlayerLoop.Prefab("_btns" + i, typeof(SimpleSprite));
                button.transform.parent = row.transform;
                button.AddComponent<BoxCollider>();
                items._btns[i] = button.AddComponent<UIRadioBtn>();
                items._sprites[i] = button.GetComponentInChildren<SimpleSprite>();
            }
            college._Ji_Neng_Item = row;
        }
        // The building screens' back button is a panel-change button: its handler casts it to one.
        ViewNavigation nav = c as ViewNavigation;
        if (nav != null)
        {
            nav._back_btn = Child<UIBtnChangePanel>(c, "_back_btn");
        }
        LoginModel login = c as LoginModel;
        if (login != null)
        {
            login.ipaddress = host;
            login.port = port;
        }
        UpdateDataBase update = c as UpdateDataBase;
        if (update != null)
        {
            update.dbName = "GameData.db";
            GameData(update.dbName);
        }
        // War: the managers' ids, their prefabs (blank assets with the components the fight reads from the
        // copies), and the factory's links to the managers and its five seat points a side.
        ActorsMgr actors = c as ActorsMgr;
        if (actors != null)
        {
            actors.M_ID = (MATCHINES_ID)Enum.Parse(typeof(MATCHINES_ID), c.name);
            actors.behitPrefab = PlayerLoop.Prefab<SpriteAnimation>("behit");
        }
        EffectsMgr effects = c as EffectsMgr;
        if (effects != null)
        {
            effects.M_ID = (MATCHINES_ID)Enum.Parse(typeof(MATCHINES_ID), c.name);
            effects.effectPrefab = PlayerLoop.Prefab<SpriteAnimation>("effect");
            effects.hpObj = PlayerLoop.Prefab<UIProgressBar>("hp").gameObject;
            effects.mpObj = PlayerLoop.Prefab<UIProgressBar>("mp").gameObject;
            effects.resultObj = PlayerLoop.Prefab<SpriteText>("result", typeof(Result));
        }
        if (c is SkillsMgr skills) skills.skillPrefab = PlayerLoop.Prefab<SpriteAnimation>("skill");
        if (c is BufferMgr buffers) buffers.bufferPrefab = PlayerLoop.Prefab<SpriteAnimation>("buffer");
        if (c is PsvSkillMgr psvSkills) psvSkills.psvskillPrefab = PlayerLoop.Prefab<SpriteAnimation>("psvskill");
        FightFactoryMgr fight = c as FightFactoryMgr;
        if (fight != null)
        {
            fight.actors_Self_Mgr = Made<ActorsMgr>("ACTORS_SELF");
            fight.actors_Target_Mgr = Made<ActorsMgr>("ACTORS_TARGET");
            fight.effects_One_Mgr = Made<EffectsMgr>("EFFECTS_ONE");
            fight.effects_Two_Mgr = Made<EffectsMgr>("EFFECTS_TWO");
            fight.effects_Three_Mgr = Made<EffectsMgr>("EFFECTS_THREE");
            fight.spritePrefab = PlayerLoop.Prefab<SimpleSprite>("sprite", typeof(spriteCtrl)).gameObject;
            fight.leftPoints = new Transform[5];
            fight.rightPoints = new Transform[5];
            for (int i = 0; i < 5; i++)
            {
                fight.leftPoints[i] = new GameObject("leftPoint" + i).transform;
                fight.leftPoints[i].parent = c.transform;
                fight.rightPoints[i] = new GameObject("rightPoint" + i).transform;
                fight.rightPoints[i].parent = c.transform;
            }
        }
        SimulateActors actor = c as SimulateActors;
        if (actor != null)
        {
            actor.myId = (SIMULATEACTOR_ID)Enum.Parse(typeof(SIMULATEACTOR_ID), actor.name);
            // its blank clips, a second each
            foreach (string clip in new[] { "_cast", "_stay", "_behit", "_dead" })
            {
                actor.GetComponent<EasyMotion2D.SpriteAnimation>().AddClip(new EasyMotion2D.SpriteAnimationClip { name = actor.name + clip, length = 1f });
            }
        }
        SimulateAT at = c as SimulateAT;
        if (at != null)
        {
            at.myId = (MATCHINES_ID)Enum.Parse(typeof(MATCHINES_ID), at.name);
            at.actors = Actors(0, 4);
            at.monster = Actors(5, 6);
        }
        SimulateSkill skill = c as SimulateSkill;
        if (skill != null)
        {
            skill.actors = Actors(0, 4);
            skill.monster = Actors(5, 6);
            GameObject effect = PlayerLoop.Prefab("saPrefab");
            effect.AddComponent<EasyMotion2D.SpriteRenderer>();
            skill.saPrefab = effect.AddComponent<EasyMotion2D.SpriteAnimation>();
        }
        loadCityProgress progress = c as loadCityProgress;
        if (progress != null)
        {
            // the loading tips the scene held are not in the sources: one blank tip
            progress.infoString = new[] { "" };
        }
    }

    // A new object under the component's, named as a field, holding a T.
    static T Child<T>(Component c, string name) where T : Component
    {
        GameObject child = new GameObject(name);
        child.transform.parent = c.transform;
        return child.AddComponent<T>();
    }

    // The values the inspector sets on the controls the scene's links made: the cooldown panel's toggle, pressed from
    // Active (shut) to DeActive, asks for the timers, the next press shuts the panel; the screens' own panels
    // (the Panels table) are the ones the navigation brings in.
    static void Linked(Component c)
    {
        BuildingCd cd = c as BuildingCd;
        if (cd != null)
        {
            cd._State_Btn.stateNames = new[] { "Active", "DeActive" };
        }
        // the training panel's experience bar is moved by its ProBarUpdate
        UpdataViewItem view = c as UpdataViewItem;
        if (view != null) view._Traiming_Exp_proBar.gameObject.AddComponent<ProBarUpdate>()._proBar = view._Traiming_Exp_proBar;
        // CreateName's talent list holds three talent rows (ids 2-4 of an occupation's five)
        CreateName create = c as CreateName;
        for (int i = 0; create != null && i < 3; i++)
        {
            create._TanltScrollist.CreateItem(PlayerLoop.Prefab<createItem>("talentItem").gameObject);
        }
        // the sell prompt is College's two-button prompt (its confirm with Data 3 sells)
        ItemSell sell = c as ItemSell;
        if (sell != null)
        {
            College prompt = Made<College>("College");
            sell._SkillLearnTwoEnter = prompt._SkillLearnTwoEnter;
            sell._enterButton = prompt._enterButton;
            sell._enterText = prompt._TwoEnterText;
        }
        // the resources popup's name is the resource bar's name label
        ViewPrimary primary = c as ViewPrimary;
        if (primary != null) primary._UserNameText = Made<UpdataViewItem>("UpdataViewItem")._UserNameText;
        // each College equip slot holds its skill's icon and a box that a dragged skill drops on (the slots side by side),
        // each exclusive button is its own item's button
        College college = c as College;
        if (college != null)
        {
            Lines(college);
            for (int i = 0; i < college.SkillBtns.Length; i++)
            {
                UIRadioBtn slot = college.SkillBtns[i];
                slot.gameObject.AddComponent<EquipSkillItem>()._sprite = Icon(slot);
                slot.gameObject.AddComponent<BoxCollider>();
                slot.transform.position = new Vector3(2 * i, 0, 0);
            }
            foreach (UIRadioBtn button in college._oneSzGroup.Concat(college._twoSzGroup).Concat(college._threeSzGroup).Concat(college._fourSzGroup))
            {
                ZhuanShuItem item = button.gameObject.AddComponent<ZhuanShuItem>();
                item.button = button;
                item.sprite = Icon(button);
            }
        }
        // a team seat's ready toggle: not ready, ready, an empty seat (its handlers' names and states 0-2)
        DuiYuanInfoItem seats = c as DuiYuanInfoItem;
        for (int i = 0; seats != null && i < seats.readyBtns.Length; i++)
        {
            seats.readyBtns[i].stateNames = new[] { "notReady", "Ready", "empty" };
        }
        // each card of the flip shines (ASC) while it may be flipped
        FanPai flip = c as FanPai;
        for (int i = 0; flip != null && i < flip._fanpaisprites.Length; i++)
        {
            flip._fanpaisprites[i].gameObject.AddComponent<ASC>();
        }
        // the campaign's panel managers are the navigation's (the same scene objects), which its close dismisses
        Zhengzhan war = c as Zhengzhan;
        if (war != null)
        {
            foreach (FieldInfo f in typeof(Zhengzhan).GetFields().Where(f => f.FieldType == typeof(UIPanelManager)))
            {
                f.SetValue(war, typeof(ViewNavigation).GetField(f.Name).GetValue(Made<ViewNavigation>("ViewNavigation")));
            }
        }
        for (int i = 0; i < Panels.Length; i += 3)
        {
            if (Panels[i].StartsWith(c.GetType().Name + "."))
            {
                Component panel = Field(Panels[i]), manager = Field(Panels[i + 1]);
                panel.name = Panels[i + 2];
                panel.transform.parent = manager.transform;
            }
        }
    }

    // Each array of a prefab's component holds count entries; a control is a blank child of the prefab.
    static void Size(Component c, int count)
    {
        foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType.IsArray))
        {
            Type e = f.FieldType.GetElementType();
            Array a = Array.CreateInstance(e, count);
            for (int i = 0; typeof(Component).IsAssignableFrom(e) && i < count; i++)
            {
                Component part = PlayerLoop.PrefabOf(f.Name + i, e).GetComponent(e);
                part.transform.parent = c.transform;
                a.SetValue(part, i);
            }
            f.SetValue(c, a);
        }
    }

    // A line of a skill's attributes (two texts) and a line of a talent's description.
    static void Lines(College college)
    {
        GameObject line = PlayerLoop.Prefab("_mulTexts", typeof(SpriteText), typeof(SpriteText));
        ContiNatItems items = line.AddComponent<ContiNatItems>();
        items.spriteTexts = line.GetComponentsInChildren<SpriteText>(true);
        items.ContiNatLength = 1;
        college._JiNengSetContinatMul._mulTexts = college._ZhuAnShuSetContinatMul._mulTexts = line;
        college._SetContinat.text = PlayerLoop.Prefab("text", typeof(SpriteText));
        college._SetContinat.text.AddComponent<UIListItem>();
    }

    static SimpleSprite Icon(Component control)
    {
        GameObject icon = new GameObject("icon");
        icon.transform.parent = control.transform;
        return icon.AddComponent<SimpleSprite>();
    }

    // A fighter of the fight's asset bundle ("Warrior1", "Npc1", ...): its drawing depth, its attributes and its clips, half a
    // second each; tagged "anim", as the fight's figures are that the result's exit clears (View_Fight.Des).
    static void Figure(GameObject g)
    {
        g.tag = "anim";
        g.AddComponent<EasyMotion2D.SpriteRenderer>();
        g.AddComponent<ActorAttribute>();
        foreach (string clip in new[] { "_stay", "_move1", "_move2", "_attack", "_cast", "_behit", "_dead" })
        {
            g.GetComponent<SpriteAnimation>().AddClip(new SpriteAnimationClip { name = g.name + clip, length = 0.5f });
        }
    }

    static T Made<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    // The animations of the intro fight's actor objects ACTOR_first .. ACTOR_last.
    static EasyMotion2D.SpriteAnimation[] Actors(int first, int last)
    {
        EasyMotion2D.SpriteAnimation[] anims = new EasyMotion2D.SpriteAnimation[last - first + 1];
        for (int i = first; i <= last; i++)
        {
            anims[i - first] = GameObject.Find("ACTOR_" + i).GetComponent<EasyMotion2D.SpriteAnimation>();
        }
        return anims;
    }

    // The build ships the game-data file in StreamingAssets: it is made from its SQL text there when missing.
    static void GameData(string dbName)
    {
        string db = Path.Combine(Application.streamingAssetsPath, dbName);
        string sql = Path.ChangeExtension(db, ".sql");
        if (File.Exists(db) && File.GetLastWriteTimeUtc(db) > File.GetLastWriteTimeUtc(sql))
        {
            return;
        }
        File.Delete(db);
        using (SqliteConnection connection = new SqliteConnection("URI=file:" + db))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(sql);
            command.ExecuteNonQuery();
        }
    }

    public void Start(string scene)
    {
        PlayerLoop.Boot(scene);
        Frames(1);
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
            Thread.Sleep(10);
        }
    }

    public void Seconds(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            Frames(1);
        }
    }

    // A control by its object's name (SCREEN/NAME: the one under the object SCREEN), else a shown button (a list row) by its text.
    static Component Control(string name, int nth = 1)
    {
        string[] path = name.Split('/');
        foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            if (c.gameObject.name == path[path.Length - 1] && (path.Length == 1 || Under(c.transform, path[0])) && c.gameObject.activeInHierarchy && (c is IUIObject || c is SpriteText) && --nth == 0)
            {
                return c;
            }
        }
        foreach (UIButton b in UnityEngine.Object.FindObjectsOfType<UIButton>())
        {
            if (b.gameObject.activeInHierarchy && Shown(b.Text) == name)
            {
                return b;
            }
        }
        return null;
    }

    static bool Under(Transform t, string screen)
    {
        while (t != null && t.name != screen) t = t.parent;
        return t != null;
    }

    // What a text draws: EZ GUI colour tags ([#RRGGBB], also closed after a space; [#] back to the colour before) and the NULs of
    // a fixed-size name are not drawn.
    static string Shown(string text)
    {
        return Regex.Replace(text, @"\[#([0-9A-Fa-f]{6} *)?\]", "").TrimEnd('\0');
    }

    /// <summary>Runs one typed command; false once the player should quit. An exception the game's code throws on it is
    /// logged, as the engine logs one thrown in a frame, and the next command is taken.</summary>
    public bool Do(string line)
    {
        try { return Command(line); }
        catch (Exception e) { Debug.LogException(e is TargetInvocationException ? e.InnerException : e); return true; }
    }

    bool Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "press":
                IUIObject button = Control(words[1], words.Length > 2 ? int.Parse(words[2]) : 1) as IUIObject;
                if (button == null)
                {
                    output.WriteLine("no control " + words[1]);
                    break;
                }
                // (the pointer's press: a locked screen takes none)
                if (UIManager.instance.blockInput) break;
                POINTER_INFO ptr = new POINTER_INFO();
                ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
                button.OnInput(ptr);
                Frames(1);
                break;
            case "drag":
                // a finger put down on the control (its input delegate hears the press), carried onto the target, let go
                AutoSpriteControlBase dragged = Control(words[1]) as AutoSpriteControlBase;
                Component onto = words.Length > 2 ? Control(words[2]) : null;
                if (dragged == null || onto == null)
                {
                    output.WriteLine("no control " + line.Trim().Substring(5));
                    break;
                }
                if (UIManager.instance.blockInput) break;
                dragged.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS });
                dragged.DragTo(onto.transform.position);
                Frames(1);
                break;
            case "type":
                Component field = Control(words[1]);
                if (field == null)
                {
                    output.WriteLine("no field " + words[1]);
                    break;
                }
                field.GetType().GetProperty("Text").SetValue(field, words.Length > 2 ? words[2] : "");
                Frames(1);
                break;
            case "slide":
                // a list: scrolled there and let go
                UIScrollList list = Control(words[1]) as UIScrollList;
                if (list != null && words.Length > 2)
                {
                    list.ScrollListTo(float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture));
                    list.OnInput(new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.RELEASE });
                    Frames(1);
                    break;
                }
                UISlider slider = Control(words[1]) as UISlider;
                if (slider == null || words.Length < 3)
                {
                    output.WriteLine("no slider " + words[1]);
                    break;
                }
                slider.Slide(float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture));
                Frames(1);
                break;
            case "message":
                string[] parts = words.Length > 2 ? words[2].Split(new[] { ' ' }, 2) : new string[0];
                GameObject target = GameObject.Find(words[1]);
                if (target == null || parts.Length < 1)
                {
                    output.WriteLine("no object " + words[1]);
                    break;
                }
                target.SendMessage(parts[0], parts.Length > 1 ? parts[1] : "");
                Frames(1);
                break;
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            case "sleep":
                Seconds(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "show":
                output.Write(Show());
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("commands: press NAME, type NAME TEXT, slide NAME VALUE, drag NAME TARGET, message OBJECT METHOD TEXT, wait FRAMES, sleep SECONDS, show, quit");
                break;
        }
        return !Application.isQuitting;
    }

    /// <summary>The scene, the screen lock, and the texts shown: each shown text under its object's name.</summary>
    public string Show()
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("scene " + Application.loadedLevelName + (UIManager.instance != null && UIManager.instance.blockInput ? " (locked)" : ""));
        foreach (SpriteText shown in UnityEngine.Object.FindObjectsOfType<SpriteText>())
        {
            if (shown.enabled && shown.gameObject.activeInHierarchy && (shown.renderer == null || shown.renderer.enabled) && !string.IsNullOrEmpty(shown.Text))
            {
                bool dialog = false;
                for (Transform t = shown.transform; t != null; t = t.parent)
                {
                    dialog |= t.GetComponent<example>() != null;
                }
                text.AppendLine((dialog ? "dialog" : shown.gameObject.name) + ": " + Shown(shown.Text));
            }
        }
        foreach (UIPanelManager manager in UnityEngine.Object.FindObjectsOfType<UIPanelManager>())
        {
            if (manager.gameObject.activeInHierarchy && manager.CurrentPanel != null && manager.CurrentPanel.gameObject.activeInHierarchy)
            {
                text.AppendLine("panel: " + manager.CurrentPanel.name);
            }
        }
        foreach (UIButton button in UnityEngine.Object.FindObjectsOfType<UIButton>())
        {
            if (button.gameObject.activeInHierarchy && Shown(button.Text) != "")
            {
                text.AppendLine("button: " + Shown(button.Text));
            }
        }
        return text.ToString();
    }

    public static void Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "127.0.0.1";
        int port = args.Length > 1 ? int.Parse(args[1]) : 7000;
        Player player = new Player(host, port, Console.Out);
        player.Start("Land");
        string line;
        while ((line = Console.ReadLine()) != null && player.Do(line))
        {
        }
    }
}

// What the City scene holds beside its entities, made once the scene's links are made (so that no other screen's
// field is linked to these controls): the common confirm dialog (panel 55) where the code looks for it by its path
// (UiViewRoot/_ViewShowDialogue/_ShowDialogueMgr/_ShowDialoguePnael/_StaticDialogueOne/_EnterButton, _DiaText),
// and the buttons the scene wires to a screen's method.
public class CityScene : MonoBehaviour
{
    void Awake()
    {
        Transform manager = Under(Under(transform, "_ViewShowDialogue"), "_ShowDialogueMgr");
        manager.gameObject.AddComponent<UIPanelManager>();
        Transform panel = Under(manager, "_ShowDialoguePnael");
        panel.gameObject.AddComponent<UIPanel>();
        Transform one = Under(panel, "_StaticDialogueOne");
        Under(one, "_EnterButton").gameObject.AddComponent<UIButton>();
        Under(one, "_DiaText").gameObject.AddComponent<SpriteText>();
        // the equipment pop-ups' upgrade buttons open the gem inlay
        ItemSave bag = FindObjectOfType<ItemSave>();
        bag._DoffEqLevelBtn.scriptWithMethodToInvoke = bag._WearEqLevelBtn.scriptWithMethodToInvoke = FindObjectOfType<Geminla>();
        bag._DoffEqLevelBtn.methodToInvoke = bag._WearEqLevelBtn.methodToInvoke = "GeminlaDelegate";
    }

    static Transform Under(Transform parent, string name)
    {
        Transform t = new GameObject(name).transform;
        t.parent = parent;
        return t;
    }
}
