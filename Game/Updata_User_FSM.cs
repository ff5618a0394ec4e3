/*
 * Drives an UpdateUser entity from the game-server connection to loaded user data.
 * Updata_User_Global handles the telegrams. Id 2005 builds a new SoState with the game server
 * address and port and moves to Conn_UpdateUser_server. Id 100 parses the logon-success struct
 * into the shared GameDatas.tServerUserData and moves to Updata_User_Data; ids 101 and 102 log,
 * and 101 also releases the screen lock. Conn_UpdateUser_server registers the session on Enter and
 * polls it until it can send command 1, while Updata_User_Data calls LoadUpdate once; both then
 * move to Updata_User_Idle.
 */
using UnityEngine;
using System.Text;

public class Updata_User_Global : State<UpdateUser>
{
    private static Updata_User_Global m_instance;
    public Updata_User_Global()
    {

    }
    public static Updata_User_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_User_Global();
        }
        return m_instance;
    }

    public override void Enter(UpdateUser entityType)
    {
        base.Enter(entityType);
        
    }

    public override void Execute(UpdateUser entityType)
    {
        
        base.Execute(entityType);
    }

    public override void Exit(UpdateUser entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(UpdateUser entityType, Telegram telegram)
    {
        //登陆成功  连接游戏服务器
        if (telegram.Msg == 2005)
        {
         
            // A fresh SoState replaces the previous one, and Conn_UpdateUser_server's SessionPool
            // lookups use this new object.
            GameDatas.sGameState = new SoState();
            // The integer dwServerAddr from tServerUserData.tgs is turned into a string by
            // GameTools.intToString; this runs even when the local override below is used.
            string s=GameTools.intToString(GameDatas.tServerUserData.tgs.dwServerAddr);
          
            // When IsLocalIpaddress is set, the entity's NetAddress replaces the server-supplied
            // address, yet the log below still prints the converted server address s.
            if(entityType.IsLocalIpaddress){
                GameDatas.sGameState.ipaddress = entityType.NetAddress;
            }else{
                GameDatas.sGameState.ipaddress =s;
            }
            
            
            
            // The port is copied unchanged from the same tgs record into the session state.
            int port = GameDatas.tServerUserData.tgs.wServerPort;
            
            GameDatas.sGameState.port = port;
            Debug.Log("游戏服务器address\t:" + s);
            Debug.Log("游戏服务器port\t\t:" + port);



            // Only the state changes here; session registration and connection polling happen in
            // Conn_UpdateUser_server's Enter and Execute.
            entityType.GetFSM().ChangeState(Conn_UpdateUser_server.Instance());
            
            return true;
        }

        if (telegram.Msg == 100)
        {
            // Replaces the shared user-data object before anything is parsed; fields set on the
            // previous instance no longer reach later readers of GameDatas.tServerUserData.
            GameDatas.tServerUserData = new tagServerUserData();
            
            Debug.Log("(int)SUB_GR_LOGIN.SUB_GR_LOGON_SUCCESS<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
            
            
            
            SystemPackage lSystemPackage = (SystemPackage)telegram._BehaObj;
            
            // The dataObj bytes are mapped onto the CMD_GR_LogonSuccess layout; every log and copy
            // below reads from this struct.
            CMD_GR_LogonSuccess info=(CMD_GR_LogonSuccess)GameTools.BytesToStruct(lSystemPackage.dataObj, typeof(CMD_GR_LogonSuccess));
            
            
            
            Debug.Log("______________________打印用户数据______________________________");
            Debug.Log("**********************用户数据***********************************");
            Debug.Log("用户ID\t\t\t"+info.dwUserID);
            // szPlayerName is decoded as little-endian UTF-16 and passed through
            // GameTools.CstringZero before logging.
            Debug.Log("角色名\t\t\t"+GameTools.CstringZero(Encoding.Unicode.GetString(info.szPlayerName)));
            Debug.Log("角色等级\t\t\t" +info.dwLevel);
            Debug.Log("职业\t\t\t\t" +info.cbOccupation );
            Debug.Log("**********************资源数据***********************************");
            Debug.Log("金币数1\t\t\t" + info.dwGolds);
            Debug.Log("银币数1\t\t\t" + info.dwSilvers);
            Debug.Log("粮草数1\t\t\t" + info.dwFoods);
            Debug.Log("魔法数1\t\t\t" + info.dwMagicPoints);
            Debug.Log("能量数1\t\t\t" + info.dwEnergyPoints);
            Debug.Log("精力数1\t\t\t" + info.dwStaminaPoints);
            Debug.Log("荣誉数1\t\t\t" + info.dwGloryPoints); 
            Debug.Log("**********************用户建筑信息***********************************");
            Debug.Log("主城(官邸)等级\t\t" + info.buildingInfo.cbMainLevel);
            Debug.Log("市场等级\t\t\t" + info.buildingInfo.cbMarketLevel);
            Debug.Log("国库等级\t\t\t" + info.buildingInfo.cbTreasuryLevel);
            Debug.Log("祭坛等级\t\t\t" + info.buildingInfo.cbAltarLevel);
            Debug.Log("商店等级\t\t\t" + info.buildingInfo.cbShopLevel);
            Debug.Log("竞技场等级\t\t\t" + info.buildingInfo.cbArenaLevel);
            Debug.Log("学院等级\t\t\t" + info.buildingInfo.cbCollegeLevel);
            Debug.Log("**********************礼金信息***********************************");
            Debug.Log("上次领取礼金时间\t" + info.tLastTakeTime);
            Debug.Log("今日领取礼金次数\t" + info.cbTokenCount);
            Debug.Log("**********************普通任务***********************************");
            Debug.Log("主线任务记录\t\t" + info.normalMission.cbMainJobLine);
            Debug.Log("升级任务记录\t\t" + info.normalMission.cbLvlUpLine);
            Debug.Log("官邸任务记录\t\t" + info.normalMission.cbMainBldLine);
            Debug.Log("国库任务记录\t\t" + info.normalMission.cbTreasuryLine);
            Debug.Log("市场任务记录\t\t" + info.normalMission.cbMarketLine);
            Debug.Log("竞技场任务记录\t\t" + info.normalMission.cbArenaLine);
            Debug.Log("商店任务记录\t\t" + info.normalMission.cbShopLine);
            Debug.Log("祭坛任务记录\t\t" + info.normalMission.cbAltarLine);
            Debug.Log("学院任务记录\t\t" + info.normalMission.cbCollegeLine);
            Debug.Log("**********************活跃任务***********************************");
            Debug.Log("当前活跃点数\t\t" + info.activityMission.cbActivityPoints);
            Debug.Log("今日领取活跃次数\t" + info.activityMission.cbTokenCnt);
            // Logs each element of activityMissions, however many there are.
            foreach (tagActivityMission item in info.activityMission.activityMissions)
            {
                Debug.Log("活跃任务编号\t\t" + item.cbMissionId);
                Debug.Log("完成次数\t\t\t" + item.cbCount);
            }
            Debug.Log("**********************邮件***********************************");
            Debug.Log("未读邮件数量\t\t" + info.dwEmail);
            Debug.Log("当前天赋\t\t\t" + info.cbTalentId);

            Debug.Log("*********************城池***********************************");
            Debug.Log("城池编号\t\t" + info.cbCityNumber);
            Debug.Log("城池位置\t\t" + info.wCityPos);
            Debug.Log("是否是新手\t\t" + info.bTyro);
            Debug.Log("角色当前HP " + "&&&&&&&&" + "　" + info.dwMaxHp);

            // Reads tacties at indices 0, 1 and 2, so the array needs at least three elements or
            // an IndexOutOfRangeException is thrown.
            for (int i = 0; i < 3 ; i++)
            {
                Debug.Log("目标侧率 "+i+" "+info.tacties[i]);
            }

            Debug.Log("官职 : "+info.cbGovenmentPos );
            
            
            Debug.Log("是否完成 "+ info.Isfinish );

            Debug.Log("步骤. " + info.State);

            Debug.Log("添加一个返回位置可能有用" + info.TCHnum1);
            Debug.Log("物品等级" + info.wCurrentItemLvl);
            // Only Isfinish, State and TCHnum1 are copied into the new CMD_GR_TeachState; its
            // other fields keep their defaults.
            GameDatas.tServerUserData._CMD_GR_TeachState = new CMD_GR_TeachState();
            GameDatas.tServerUserData._CMD_GR_TeachState.Isfinish = info.Isfinish;
            GameDatas.tServerUserData._CMD_GR_TeachState.State = info.State;
            GameDatas.tServerUserData._CMD_GR_TeachState.TCHnum1 = info.TCHnum1;

            GameDatas.tServerUserData.c_gr_l = new CMD_GR_LogonSuccess();

            // The parsed logon data becomes the value of c_gr_l, replacing the instance created
            // just above.
            GameDatas.tServerUserData.c_gr_l = info;
            
            // The switch comes after both stores, so LoadUpdate in Updata_User_Data runs with the
            // new user data in place.
            entityType.GetFSM().ChangeState(Updata_User_Data.Instance());
            return true;
        }

        if (telegram.Msg == 101)
        {
            SystemPackage lSystemPackage = (SystemPackage)telegram._BehaObj;

            CMD_GR_LogonError info = (CMD_GR_LogonError)GameTools.BytesToStruct(lSystemPackage.dataObj, typeof(CMD_GR_LogonError));

            // On logon failure the screen lock is released and lErrorCode is logged; the FSM stays
            // in its current state.
            entityType.closeScreenLock();            
            Debug.Log("登陆失败" + info.lErrorCode);

            return true;
        }


        
        
        // Id 102 is marked handled with only a log line and no state change.
        if (telegram.Msg == 102)
        {
          
            Debug.Log("#$#$#$#$#$#$#$#$#$#$#$#$登陆完成");
          
            return true;
        }       
        
        
        // Ids other than 2005, 100, 101 and 102 go to the base state's handling.
        return base.OnMessage(entityType, telegram);
    }
    
   

}

public class Conn_UpdateUser_server : State<UpdateUser>
{
    
     private static Conn_UpdateUser_server m_instance;
     public Conn_UpdateUser_server()
     {

     }
     public static Conn_UpdateUser_server Instance()
     {
         if (m_instance == null)
         {
             m_instance = new Conn_UpdateUser_server();
         }
         return m_instance;
     }

     public override void Enter(UpdateUser entityType)
     {
     	
        // GetClientState returning -1 is treated as no session yet, so entering this state again
        // does not add the same SoState twice.
        if (SessionPool.GetClientState(GameDatas.sGameState)==-1)
        {
            SessionPool.AddSession(GameDatas.sGameState);
            // The cast to UnityEngine.Object reads the entity's Unity object name for the log.
            Debug.Log("添加客户端会话 "+((Object)entityType).name+" 编号 "+entityType.ID());
        }
     	
        base.Enter(entityType);
        
     }

     public override void Execute(UpdateUser entityType)
     {
         
          // Polled on every Execute: nothing is sent until the session state equals 4, then
          // command 1 goes out and the FSM leaves this state, so the send happens once.
          if(SessionPool.GetClientState(GameDatas.sGameState)==4){
              //连接到服务器
              Debug.Log("发送数据到服务器");
              entityType.CmdToServer(1);
              
              entityType.GetFSM().ChangeState(Updata_User_Idle.Instance());
          }
         
         base.Execute(entityType);
     }

     public override void Exit(UpdateUser entityType)
     {
         base.Exit(entityType);

     }

     public override bool OnMessage(UpdateUser entityType, Telegram telegram)
     {
         return base.OnMessage(entityType, telegram);
     }
}

public class Updata_User_Data : State<UpdateUser>
{
    
    private static Updata_User_Data m_instance;
    public Updata_User_Data()
    {

    }
    public static Updata_User_Data Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_User_Data();
        }
        return m_instance;
    }
    
    public override void Enter(UpdateUser entityType)
    {
        base.Enter(entityType);
        
    }
    
    public override void Execute(UpdateUser entityType)
    {
        
        // LoadUpdate runs once per entry, because the state switches to Updata_User_Idle in the
        // same Execute.
        entityType.LoadUpdate();
        entityType.GetFSM().ChangeState(Updata_User_Idle.Instance());
        
        base.Execute(entityType);
    }
    
    public override void Exit(UpdateUser entityType)
    {
        base.Exit(entityType);
        
    }
    
    public override bool OnMessage(UpdateUser entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
    
}


/// <summary>
/// Resting state reached from both Conn_UpdateUser_server and Updata_User_Data; every override
/// defers to the base State.
/// </summary>
public class Updata_User_Idle : State<UpdateUser>
{
    private static Updata_User_Idle m_instance;
    public Updata_User_Idle()
    {

    }
    public static Updata_User_Idle Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_User_Idle();
        }
        return m_instance;
    }

    public override void Enter(UpdateUser entityType)
    {
        base.Enter(entityType);
        


    }

    public override void Execute(UpdateUser entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(UpdateUser entityType)
    {
        base.Exit(entityType);

    }

    public override bool OnMessage(UpdateUser entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
