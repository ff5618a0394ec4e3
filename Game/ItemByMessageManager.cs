/*
 * Handles buying a shop item and the server's answer, using the same Send, Idle and Global state
 * pattern as the food trades. ItemBy_Send sends the request when the session is connected and
 * moves to ItemBy_Idle. On success, ItemBy_Global writes the item into the cached bag slot named
 * by the reply. It then reads the item's name, durability and cost from the local SQLite table
 * DT_EqpmntInf to set the durability, deduct the cost in the view and build the message. On a
 * resource-shortage error, the same table tells which resource the item costs. Both reply branches
 * reset the navigation array first.
 */
using UnityEngine;

/// <summary>
/// Holds no per-entity data; both database lookups rely on entityType.dwItemId still holding the
/// bought item's id when the reply arrives.
/// </summary>
public class ItemBy_Global : State<ItemBy>
{
    //获得静态实例对象
    private static ItemBy_Global m_instance;
    public ItemBy_Global()
    {
    }
    //返回实例对象
    public static ItemBy_Global Instance()
    {
        // Single shared instance, created on the first call.
        if (m_instance == null)
        {
            m_instance = new ItemBy_Global();
        }
        return m_instance;
    }
    public override void Enter(ItemBy entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ItemBy entityType)
    {
        base.Execute(entityType);
        //此状态会达到每帧执行一次状态的更新方法
    }

    public override void Exit(ItemBy entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true for handled replies; anything else, including unmatched error codes, goes on to
    /// base.OnMessage.
    /// </summary>
    public override bool OnMessage(ItemBy entityType, Telegram telegram)
    {
        //监听消息事件
        Debug.Log("####################### " + telegram.Msg);
        // 100:物品购买 成功
        if (telegram.Msg == (int)QUEST_GR.SUB_GR_ITEMBUY_SUCCES)
        {
            //显示翻页
            entityType.initBackNaviGationArray();
            SystemPackage sys = (SystemPackage)telegram._BehaObj;
            // Decodes the success struct; its cbItemPos is the bag slot where the item was placed.
            CMD_GR_ItemBuySuccess item = (CMD_GR_ItemBuySuccess)GameTools.BytesToStruct(sys.dataObj, typeof(CMD_GR_ItemBuySuccess));
            //物品购买成功
            int _bagPos = item.cbItemPos;
            // cbItemPos indexes c_gr_iteminf directly, so it must be within the array's length, or
            // an IndexOutOfRangeException is thrown.
            GameDatas.tServerUserData.c_gr_iteminf[(int)_bagPos].byteBagPos = item.cbItemPos;
            // The item id is taken from the entity, not from the packet.
            GameDatas.tServerUserData.c_gr_iteminf[(int)_bagPos].dwItemId = (uint)entityType.dwItemId;
            string _costStr = string.Empty;
            string _defra = string.Empty;

            // The query runs on the shared ClientSqllite connection, with the item id bound to @id
            // as text.
            Mono.Data.Sqlite.SqliteTransaction trsa = ClientSqllite.db.SqlConnection().BeginTransaction();
            //检索物品数据
            Mono.Data.Sqlite.SqliteCommand cmd = ClientSqllite.db.SqlConnection().CreateCommand();
            cmd.CommandText = "SELECT Name,Durability,GainCost,SalePrice FROM DT_EqpmntInf WHERE ID = @id";
            cmd.Parameters.AddWithValue("@id", entityType.dwItemId.ToString());
            // Each matching row overwrites the name, the durability and the cost text. If no row
            // matches, the name and cost text stay empty and no durability or cost is applied.
            Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader();
            trsa.Commit();
            // 循环显示查询到的数据
            while (reader.Read())
            {
                // 物品名称
                _defra = reader.GetString(reader.GetOrdinal("Name"));
                int _Dura = reader.GetInt32(reader.GetOrdinal("Durability"));
                // Durability is stored in the cached bag slot, narrowed to ushort.
                GameDatas.tServerUserData.c_gr_iteminf[(int)_bagPos].wDurability = (ushort)_Dura;

                //物品花费
                string _gainCost = reader.GetString(reader.GetOrdinal("GainCost"));
                // GainCost holds a resource kind and an amount separated by a comma. Both fields
                // must parse as integers, or int.Parse throws.
                string[] _cosStr = _gainCost.Split(',');
                int _cosKind = int.Parse(_cosStr[0]);
                int _cosCont = int.Parse(_cosStr[1]);
                // The kind picks which user value is charged and which word appears in the
                // message. For example, a kind equal to ITEM_TYPE.GOLD with amount 50 deducts 50
                // silver and yields a 50-silver cost text. A zero amount or an unlisted kind
                // charges nothing and leaves the cost text empty.
                switch (_cosKind)
                {
                    case (int)ITEM_TYPE.GOLD:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "银币";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.GOLD_COINS, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    case (int)ITEM_TYPE.FOOD:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "粮草";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.FOOD, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    case (int)ITEM_TYPE.MAGIC:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "魔法";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.MAGIC, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    // ITEM_TYPE.POWER charges REFURBISHUSER.ENERGY, while ITEM_TYPE.ENERGY below
                    // charges REFURBISHUSER.VITALITY.
                    case (int)ITEM_TYPE.POWER:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "能量";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.ENERGY, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    case (int)ITEM_TYPE.ENERGY:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "精力";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.VITALITY, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    case (int)ITEM_TYPE.HONOUR:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "荣誉";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.HONOUR, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    case (int)ITEM_TYPE.EXPERIENCE:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "经验";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.EXPERIENCE, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                    // COIN is charged against the RMB_GOLD user value.
                    case (int)ITEM_TYPE.COIN:
                        if (_cosCont != 0)
                        {
                            _costStr = "花费" + _cosCont + "金币";
                            entityType.UpdataViewUser(new int[3] { (int)REFURBISHUSER.RMB_GOLD, (int)OPT_TYPE.DEFRAYAL, _cosCont });
                        }
                        break;
                }
            }
            // The message joins the item name and the cost text; both are empty if the query
            // returned no row.
            entityType.dialogue(100, "成功获得" + _defra + "," + _costStr + ".");
            // The lock is closed after the dialogue, whatever the query returned.
            entityType.closeScreenLock();
            return true;
        }   // 101:命令类型：换购失败
        else if (telegram.Msg == (int)QUEST_GR.SUB_GR_ITEMBUY_ERROR)
        {
            //显示翻页
            entityType.initBackNaviGationArray();
            SystemPackage sys = (SystemPackage)telegram._BehaObj;
            // Decodes the error struct from the raw packet bytes.
            CMD_GR_ItemBuyError item = (CMD_GR_ItemBuyError)GameTools.BytesToStruct(sys.dataObj, typeof(CMD_GR_ItemBuyError));
            // Only code 1 consults the database, to name the short resource from the item's cost
            // kind; codes 2, 3 and 9 show fixed messages.
            if (item.dwErrorCode == 1)
            {   //资源不足
                Mono.Data.Sqlite.SqliteTransaction trsa = ClientSqllite.db.SqlConnection().BeginTransaction();
                //检索物品数据
                Mono.Data.Sqlite.SqliteCommand cmd = ClientSqllite.db.SqlConnection().CreateCommand();
                cmd.CommandText = "SELECT GainCost,SalePrice FROM DT_EqpmntInf WHERE ID = @id";
                cmd.Parameters.AddWithValue("@id", entityType.dwItemId.ToString());
                Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader();
                trsa.Commit();
                // 循环显示查询到的数据
                while (reader.Read())
                {
                    //物品花费
                    string _gainCost = reader.GetString(reader.GetOrdinal("GainCost"));
                    // Only the kind field of GainCost is used here; the amount is not read.
                    string[] _cosStr = _gainCost.Split(',');
                    int _cosKind = int.Parse(_cosStr[0]);
                    // The kind selects which shortage message is shown; an unlisted kind shows no
                    // dialogue.
                    switch (_cosKind)
                    {
                        case (int)ITEM_TYPE.GOLD:
                            entityType.dialogue(100, "银币不足!");
                            break;
                        case (int)ITEM_TYPE.FOOD:
                            entityType.dialogue(100, "粮草不足!");
                            break;
                        case (int)ITEM_TYPE.MAGIC:
                            entityType.dialogue(100, "魔法不足!");
                            break;
                        case (int)ITEM_TYPE.POWER:
                            entityType.dialogue(100, "能量不足!");
                            break;
                        case (int)ITEM_TYPE.ENERGY:
                            entityType.dialogue(100, "精力不足!");
                            break;
                        case (int)ITEM_TYPE.HONOUR:
                            entityType.dialogue(100, "荣誉不足!");
                            break;
                        case (int)ITEM_TYPE.EXPERIENCE:
                            entityType.dialogue(100, "经验不足!");
                            break;
                        case (int)ITEM_TYPE.COIN:
                            entityType.dialogue(100, "金币不足!");
                            break;
                    }
                    // Logged once per matching row; the lock is closed after the loop, even if no
                    // row matched.
                    Debug.Log("资源不足");
                }
                entityType.closeScreenLock();
                return true;
            }
            else if (item.dwErrorCode == 2)
            {   //背包空间不足
                entityType.dialogue(100, "物品栏已满,无法购买!请前往物品界面整理物品!.");
                Debug.Log("背包空间不足");
                entityType.closeScreenLock();
                return true;
            }
            else if (item.dwErrorCode == 3)
            {   //不存在的物品
                entityType.dialogue(100, "该物品不存在! ");
                Debug.Log("不存在的物品");
                entityType.closeScreenLock();
                return true;
            }
            else if (item.dwErrorCode == 9)
            {   //其它错误
                entityType.dialogue(100, "其它错误");
                Debug.Log("其它错误");
                entityType.closeScreenLock();
                return true;
            }
            // Reached only for error codes other than 1, 2, 3 and 9, each of which returns
            // earlier. It clears the stored item id before base handling.
            entityType.dwItemId = -1;
        }
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Entering this state issues the buy command once when the session is connected and switches to
/// Idle. If it is not connected, nothing is sent and the machine stays here.
/// </summary>
public class ItemBy_Send : State<ItemBy>
{
    //获得静态实例对象
    private static ItemBy_Send m_instance;
    public ItemBy_Send()
    {
    }
    //返回实例对象
    public static ItemBy_Send Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ItemBy_Send();
        }
        return m_instance;
    }
    public override void Enter(ItemBy entityType)
    {
        //如果服务器连接上了
        if (SessionPool.GetClientState(GameDatas.sGameState) == (int)CON_STATE.CON_STATE_OK)
        {
            ClientDeBug.gDebug("发送数据到服务器", this);
            // The command is sent before the state change, so the request is already out when Idle
            // is entered.
            entityType.CmdToServer(1);
            entityType.GetFSM().ChangeState(ItemBy_Idle.Instance());
        }
        // Base Enter runs whether or not the request went out.
        base.Enter(entityType);
    }

    public override void Execute(ItemBy entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ItemBy entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ItemBy entityType, Telegram telegram)
    {
        //此状态监听消息，然后分发给上层的结构执行
        return base.OnMessage(entityType, telegram);
    }
}

/// <summary>
/// Resting state after a request; it adds no behaviour beyond State&lt;ItemBy&gt;.
/// </summary>
public class ItemBy_Idle : State<ItemBy>
{
    //获得静态实例对象
    private static ItemBy_Idle m_instance;
    public ItemBy_Idle()
    {
    }
    //返回实例对象
    public static ItemBy_Idle Instance()
    {
        // Created on the first call and then reused for every ItemBy entity.
        if (m_instance == null)
        {
            m_instance = new ItemBy_Idle();
        }
        return m_instance;
    }
    public override void Enter(ItemBy entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(ItemBy entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(ItemBy entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(ItemBy entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
