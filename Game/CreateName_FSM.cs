/*
 * Singleton states for the finite state machine of a CreateName entity, each passed that entity on
 * every call rather than holding it. CreateName_Global reacts to telegrams: name creation success
 * or failure, public and whispered chat, and country selection success or failure, writing results
 * into GameDatas.tServerUserData and the entity's chat list and views. CreateName_Send waits for
 * the client session to reach state 4, sends command 11 and drops to CreateName_Idle.
 * CreateName_UpdateUser runs the entity's user update once and also drops to Idle; Idle adds no
 * behaviour of its own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// 全局控制
/// </summary>
public class CreateName_Global : State<CreateName>
{
    /// <summary>
    /// 实例对象
    /// </summary>
    private static CreateName_Global m_instance = null;

    //实例化对象
    public static CreateName_Global Instance()
    {
        // Created on the first call and reused afterwards, so the state holds no per-entity data
        // and every entity shares this one object.
        if (m_instance == null)
        {
            m_instance = new CreateName_Global();
        }

        return m_instance;
    }

    public override void Enter(CreateName entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(CreateName entityType)
    {
        base.Execute(entityType);
    }
    public override void Exit(CreateName entityType)
    {

        base.Exit(entityType);
    }

    public override bool OnMessage(CreateName entityType, Telegram telegram)
    {
        // A successful name creation copies the chosen occupation and name into the shared login
        // data before the views change, so later code reading tServerUserData sees the new values.
        if (telegram.Msg == 100)
        {
            GameDatas.tServerUserData.c_gr_l.cbOccupation = (byte)entityType.occid; //职业

            GameDatas.tServerUserData.c_gr_l.szPlayerName = entityType.cmd_gr_username.szName;  // chartName

            Debug.Log("职业 " + GameDatas.tServerUserData.c_gr_l.cbOccupation);

            entityType.BringInPkg = new int[] { 1 };  //拉入 窗体UI ID,第一个为主窗体ID  

            entityType.DissMissPkg = new int[] { 51 }; //退出 窗体UI ID

            entityType.BringInBackPgk = new int[] { 1 }; //拉入到背后窗体UI ID

            // Each navigation table holds a single entry under key 0 that points at the matching
            // ID array built just above.
            entityType._BringIn = new Dictionary<int, int[]>(); //拉入

            entityType._BringIn.Add(0, entityType.BringInPkg);

            entityType._DissMiss = new Dictionary<int, int[]>(); //退出

            entityType._DissMiss.Add(0, entityType.DissMissPkg);

            entityType._BringInBack = new Dictionary<int, int[]>(); //拉入 背后

            entityType._BringInBack.Add(0, entityType.BringInBackPgk);

            // The dismiss request is issued before the bring-in request, so the outgoing window is
            // removed before the new one is shown.
            entityType.ViewNavigation(NAVIGATION_MESSAGE.DISSMISS, entityType._DissMiss);

            entityType.ViewNavigation(NAVIGATION_MESSAGE.BRINGIN, entityType._BringIn);

            entityType.dialogue(100, "恭喜,昵称创建成功!");

            //预加载场景
            entityType.UpdataViewUser(new int[] { 9, -1, -1 });

            // After the view switch the machine moves to UpdateUser, whose next Execute refreshes
            // user data and then returns to Idle.
            entityType.GetFSM().ChangeState(CreateName_UpdateUser.Instance());

            return true;
        }




        if (telegram.Msg == 101)
        {
            SystemPackage revcdata = (SystemPackage)telegram._BehaObj;

            // The whole payload is parsed as the error struct; the error code picks the message
            // shown.
            CMD_GR_NamesError namesError = (CMD_GR_NamesError)GameTools.BytesToStruct(revcdata.dataObj, typeof(CMD_GR_NamesError));

            // Codes 1 and 2 show the same name-taken dialogue; code 9 and any unknown code show
            // the same retry dialogue, and only the unknown case also logs the code. Every path
            // releases the screen lock so the player can try again.
            if (namesError.lErrorCode == 1)
            {
                entityType.dialogue(100, "该昵称已被其他大侠使用咯!");
                entityType.closeScreenLock();
                return true;
            }

            if (namesError.lErrorCode == 2)
            {
                entityType.dialogue(100, "该昵称已被其他大侠使用咯!");

                entityType.closeScreenLock();
                return true;
            }

            if (namesError.lErrorCode == 9)
            {
                entityType.dialogue(100, "请重试!");
                entityType.closeScreenLock();
                return true;
            }



            entityType.dialogue(100, "请重试!");

            entityType.closeScreenLock();

            Debug.Log("起名失败,未知错误,错误码:" + namesError.lErrorCode);

            return true;
        }

        if (telegram.Msg == 200)
        {
            // The entity's chatMessage is cleared as soon as any chat packet arrives, even if the
            // packet is then rejected by the size check.
            entityType.chatMessage = string.Empty;

            SystemPackage revcdata = (SystemPackage)telegram._BehaObj;
            //接收到聊天数据进行解析
            Debug.Log("收到数据 " + revcdata.dataObj.Length);
            Debug.Log("结构体大小 " + Marshal.SizeOf(typeof(CMD_GR_UserChat)));

            int lenght = Marshal.SizeOf(typeof(CMD_GR_UserChat));
            // A null payload or one shorter than the fixed header struct is ignored, and the
            // telegram still counts as handled.
            if (revcdata.dataObj == null || revcdata.dataObj.Length < lenght)
            {
                return true;
            }
            byte[] data = new byte[lenght];
            // Only the header's bytes are copied out, so the struct parse never reads into the
            // message text.
            Array.Copy(revcdata.dataObj, 0, data, 0, lenght);

            CMD_GR_UserChat UserChat = (CMD_GR_UserChat)GameTools.BytesToStruct(data, typeof(CMD_GR_UserChat));
            Debug.Log("长度" + UserChat.wChatLength);

            int lenghtData = Marshal.SizeOf(typeof(CMD_GR_UserChat));
            byte[] srcData = revcdata.dataObj;
            // Everything after the header is decoded as UTF-16 text; for example, a 40-byte header
            // in a 50-byte payload leaves 10 bytes, which is 5 characters. wChatLength is only
            // logged and does not limit this slice.
            byte[] desData = new byte[srcData.Length - lenghtData];
            Array.Copy(srcData, lenghtData, desData, 0, desData.Length);
            
            Debug.Log("信息" + Encoding.Unicode.GetString(desData));

            talkItem tempTalk = new talkItem();

            tempTalk.talkUserType = entityType.talkUserType;

            tempTalk.MessageData = Encoding.Unicode.GetString(desData);

            tempTalk.cmd_gr_userchat = UserChat;

            tempTalk.IsWisper = false;

            entityType._talkData.Add(tempTalk);

            // The chat list is capped at 100 items: adding the 101st removes the oldest one at
            // index 0.
            if (entityType._talkData.Count > 100)
            {
                entityType._talkData.RemoveAt(0);
            }

            entityType.UpdataViewItem(NAVIGATION_MESSAGE.DATA, new int[] { 52 });

            // Public chat sends the machine to Idle, while the whisper branch below leaves the
            // current state unchanged.
            entityType.GetFSM().ChangeState(CreateName_Idle.Instance());

            return true;
        }

        if (telegram.Msg == 201)
        {
            entityType.chatMessage = string.Empty;

            SystemPackage revcdata = (SystemPackage)telegram._BehaObj;
            //接收到聊天数据进行解析
            Debug.Log("收到数据 " + revcdata.dataObj.Length);
            Debug.Log("结构体大小 " + Marshal.SizeOf(typeof(CMD_GR_Wisper)));

            // Same parsing as public chat, but the header is CMD_GR_Wisper and the item is stored
            // with IsWisper set.
            int lenght = Marshal.SizeOf(typeof(CMD_GR_Wisper));
            if (revcdata.dataObj == null || revcdata.dataObj.Length < lenght)
            {
                return true;
            }
            byte[] data = new byte[lenght];
            Array.Copy(revcdata.dataObj, 0, data, 0, lenght);

            CMD_GR_Wisper UserChat = (CMD_GR_Wisper)GameTools.BytesToStruct(data, typeof(CMD_GR_Wisper));

            Debug.Log("长度" + UserChat.wChatLength);

            int lenghtData = Marshal.SizeOf(typeof(CMD_GR_Wisper));
            byte[] srcData = revcdata.dataObj;
            byte[] desData = new byte[srcData.Length - lenghtData];
            Array.Copy(srcData, lenghtData, desData, 0, desData.Length);

            Debug.Log("信息" + Encoding.Unicode.GetString(desData));

            talkItem tempTalk = new talkItem();

            tempTalk.talkUserType = entityType.talkUserType;

            tempTalk.MessageData = Encoding.Unicode.GetString(desData);

            tempTalk.cmd_gr_wisper = UserChat;

            tempTalk.IsWisper = true;

            entityType._talkData.Add(tempTalk);

            if (entityType._talkData.Count > 100)
            {
                entityType._talkData.RemoveAt(0);
            }

            entityType.UpdataViewItem(NAVIGATION_MESSAGE.DATA, new int[] { 52 });

            return true;
        }

        if (telegram.Msg == 104)
        {
            // countryId 1, 2 and 3 set cbCityNumber to 3, 7 and 11 respectively and show a
            // matching dialogue. Any other value sets no city number and shows no dialogue, yet
            // still marks the country as selected below.
            switch(entityType.countryId)
            {
                case 1:
                    entityType.dialogue(100, "选择魏国成功!");
                    GameDatas.tServerUserData.c_gr_l.cbCityNumber = 3;
                    
                    break;
                case 2:
                    entityType.dialogue(100, "选择蜀国成功!");
                    GameDatas.tServerUserData.c_gr_l.cbCityNumber = 7;
                    break;
                case 3:
                    entityType.dialogue(100, "选择吴国成功!");
                    GameDatas.tServerUserData.c_gr_l.cbCityNumber = 11;
                    break;
            }

            entityType.isSelectCountry = true;


            entityType.closeScreenLock();

            return true;
        }

        if (telegram.Msg == 105)
        {
            // On failure the flag is cleared so the entity treats the country as not yet chosen,
            // and the screen lock is released.
            entityType.dialogue(100, "选择国家失败!");

            entityType.isSelectCountry = false;

            entityType.closeScreenLock();

            return true;
        }

        // Telegrams with any other Msg value fall through to the base State handling.
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// 发送数据到服务器
/// </summary>
public class CreateName_Send : State<CreateName>
{
    /// <summary>
    /// 实例对象
    /// </summary>
    private static CreateName_Send m_instance = null;



    //实例化对象
    public static CreateName_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CreateName_Send();
        }

        return m_instance;
    }

    public override void Enter(CreateName entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(CreateName entityType)
    {
        // Execute checks the session on every tick and does nothing until the client state is 4.
        // It then sends command 11 once and leaves for Idle, so the command is not repeated while
        // the state stays entered.
        if (SessionPool.GetClientState(GameDatas.sGameState) == 4)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);

            entityType.CmdToServer(11);

            entityType.GetFSM().ChangeState(CreateName_Idle.Instance());
        }
        base.Execute(entityType);
    }
    public override void Exit(CreateName entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(CreateName entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}



/// <summary>
/// 起名完毕更新用户数据
/// </summary>
public class CreateName_UpdateUser : State<CreateName>
{
    /// <summary>
    /// 实例对象
    /// </summary>
    private static CreateName_UpdateUser m_instance = null;



    //实例化对象
    public static CreateName_UpdateUser Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CreateName_UpdateUser();
        }

        return m_instance;
    }

    public override void Enter(CreateName entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(CreateName entityType)
    {
        // The user update runs on the first Execute after entering, and the immediate switch to
        // Idle makes it a one-shot step.
        entityType.CreateNameUpdateUser();

        entityType.GetFSM().ChangeState(CreateName_Idle.Instance());

        base.Execute(entityType);
    }
    public override void Exit(CreateName entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(CreateName entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}



/// <summary>
/// 空闲状态
/// </summary>
public class CreateName_Idle : State<CreateName>
{
    /// <summary>
    /// 实例对象
    /// </summary>
    private static CreateName_Idle m_instance = null;

    //实例化对象
    public static CreateName_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new CreateName_Idle();
        }

        return m_instance;
    }
    public override void Enter(CreateName entityType)
    {

        base.Enter(entityType);
    }
    /// <summary>
    /// Idle does nothing per tick; the entity stays here until a transition elsewhere moves it on,
    /// such as a message that triggers a state change.
    /// </summary>
    public override void Execute(CreateName entityType)
    {


        base.Execute(entityType);
    }
    public override void Exit(CreateName entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(CreateName entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
