/*
 * Handles the card-flip screen's messages for a FanPai entity as a shared singleton state, and
 * OnMessage branches on the telegram's message number. Server replies arrive as SystemPackage
 * payloads, which are unpacked into GiftCard or GiftCardItemPos structs. Peek replies (169, 170)
 * charge gold and spawn TKAnimScript animations, and a flip reply (171) stores the card's type and
 * value on the entity and spawns an FPAnimScript. The reward branch (3) reads what 171, 174 and
 * 173 left in _tempType, _tempValue, _tempPos and _bagisfull, so those must be handled first for
 * it to act on the current card.
 */
using System;
using System.Text;
using Mono.Data.Sqlite;

public class FanPai_Global : State<FanPai>
{
    /// <summary>
    /// Created lazily by Instance and then reused, so every FanPai entity shares one state object;
    /// the class holds no per-entity fields.
    /// </summary>
    private static FanPai_Global mInstance;
    public FanPai_Global()
    {
 
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static FanPai_Global Instance()
    {
        if (mInstance == null)
        {
            mInstance = new FanPai_Global();
        }
        return mInstance;
    }


    /// <summary>
    /// Enter, Execute and Exit add nothing of their own and defer to the base State behaviour.
    /// </summary>
    public override void Enter(FanPai entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(FanPai entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(FanPai entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true for each message number handled below; any other number gets the result of
    /// base.OnMessage.
    /// </summary>
    public override bool OnMessage(FanPai entityType, Telegram telegram)
    {
        // Applies the reward of the card just flipped. _tempType chooses the case, and _tempValue
        // is an equipment ID for type 0 or an amount for the other types; the 171 branch stores
        // both values.
        if ((int)telegram.Msg == 3)
        {
            //当 玩家翻牌的时候 可能回来的是装备 也可能是资源 还需要进一步的判断
            switch (entityType._tempType)
            {
                case 0://雅典娜装备
                    // Only the 173 branch in this class sets _bagisfull. When it is set, no item
                    // is written and only a message is shown.
                    if (entityType._bagisfull == false)//背包没有满
                    {
                        string fanpaitext = string.Empty;
                        // If several rows match, the last Name read is kept; if no row matches,
                        // the dialogue shows an empty name.
                        using (SqliteDataReader dr = ClientSqllite.db.ExecuteQuery("SELECT  * FROM DT_EqpmntInf WHERE ID='" + entityType._tempValue + "'"))
                        {
                            while (dr.Read())
                            {
                                fanpaitext = dr.GetString(dr.GetOrdinal("Name"));
                            }
                        }

                        entityType.dialogue(0, "获得物品:" + fanpaitext);
                        // The item is written only into an empty slot (ID 0) at the position the
                        // 174 branch stored. An occupied slot is left as it is, even though the
                        // gain message above has already been shown.
                        if (GameDatas.tServerUserData.c_gr_iteminf[entityType._tempPos].dwItemId == 0)
                        {
                            GameDatas.tServerUserData.c_gr_iteminf[entityType._tempPos].byteBagPos = (byte)entityType._tempPos;//添加命令 -1  还是传装备在背包和物品管理器里面的位置
                            GameDatas.tServerUserData.c_gr_iteminf[entityType._tempPos].dwItemId = (uint)entityType._tempValue;//物品ID

                            // Positions 7 through 106 get a stand time; every other position,
                            // including 0 to 6, gets 0.
                            if (entityType._tempPos > 6 && entityType._tempPos <= 106)//装备背包 特发
                            {
                                GameDatas.tServerUserData.c_gr_iteminf[entityType._tempPos].dwStandSecond = 172800;//48小时的秒数
                            }
                            else
                            {
                                GameDatas.tServerUserData.c_gr_iteminf[entityType._tempPos].dwStandSecond = 0;
                            }


                            //记录下装备的初始耐久度
                            using (SqliteDataReader dr = ClientSqllite.db.ExecuteQuery("SELECT  Durability FROM DT_EqpmntInf WHERE ID='" + entityType._tempValue + "'"))
                            {
                                // Reads the durability from the same item row. The int is cast to
                                // ushort, so a value above 65535 would wrap.
                                while (dr.Read())
                                {
                                    GameDatas.tServerUserData.c_gr_iteminf[entityType._tempPos].wDurability = (ushort)(dr.GetInt32(dr.GetOrdinal("Durability")));
                                }
                            }


                        }




                    }
                    else//背包满了
                    {
                        entityType.dialogue(0, "背包满了");
                    }
                    break;
                case 1://金币
                    // The first array element selects which user value changes, and the third is
                    // the signed amount. Each case passes its own selector. The gold selector 2 is
                    // the one the peek branches also use, with a negative amount, to charge gold.
                    entityType.UpdataViewUser(new int[] { 2, 0, entityType._tempValue });
                    entityType.dialogue(0, "获得金币:" + entityType._tempValue);
                    break;
                case 2://银币
                    entityType.UpdataViewUser(new int[] { 5, 0, entityType._tempValue });
                    entityType.dialogue(0, "获得银币:" + entityType._tempValue);
                    break;
                case 3:
                    entityType.UpdataViewUser(new int[] { 1, 0, entityType._tempValue });//粮食 体力
                    entityType.dialogue(0, "获得粮食:" + entityType._tempValue);
                    break;
                case 4://魔法
                    entityType.UpdataViewUser(new int[] { 4, 0, entityType._tempValue });
                    entityType.dialogue(0, "获得魔法:" + entityType._tempValue);
                    break;
                case 5://能量
                    entityType.UpdataViewUser(new int[] { 0, 0, entityType._tempValue });//能量
                    entityType.dialogue(0, "获得能量:" + entityType._tempValue);
                    break;
                case 6://荣誉
                    entityType.UpdataViewUser(new int[] { 3, 0, entityType._tempValue });//荣誉
                    entityType.dialogue(0, "获得荣誉:" + entityType._tempValue);
                    break;
                default:
                    break;
            }
            // Whatever the reward, the screen then switches to its after-flip state: the countdown
            // label is updated for the flipped state, and the confirm button is enabled, shown and
            // tinted white.
            entityType._fanpaiorlikai = true;
            entityType.SetDaojishiText(entityType._fanpaiorlikai);
            entityType._quedingBtn.controlIsEnabled = true;
            entityType._quedingBtn.Hide(false);
            entityType._quedingBtnsprite.Color = UnityEngine.Color.white;

            return true;
        }
        else if ((int)telegram.Msg == 2)//接
        {
            // The payload is the slot index that TKAnimScript sends when its fade ends. The slot's
            // peek animation reference is cleared, and its peek sprite, peek handler and flip
            // button are restored.
            int markID = (int)telegram._BehaObj;
            UnityEngine.Debug.Log("偷看精灵结束,接受到的按键ID ： " + markID);
            entityType.sixtoukanAs[markID] = null;

            entityType._toukansprites[markID].renderer.material.mainTexture = entityType._weitoukan;
            entityType._toukanbtns[markID].SetValueChangedDelegate(entityType.TouKanBtnsDel);
            entityType._fanpaibtns[markID].controlIsEnabled = true;

            // During a peek-all, each finished slot increments quanbuCount. Once the count equals
            // the number of peek buttons, the peek-all button gets its handler and texture back,
            // and the counter and flag are reset.
            if (entityType.reSetQuanbutoukanDel)
            {
                entityType.quanbuCount++;
                if (entityType.quanbuCount == entityType._toukanbtns.Length)
                {
                    entityType._quanbutoukanbtn.SetValueChangedDelegate(entityType.TouKanBtnsDel);
                    entityType._quanbutoukansprite.renderer.material.mainTexture = entityType._weiquanbutoukan;
                    entityType.reSetQuanbutoukanDel = false;
                    entityType.quanbuCount = 0;
                }
            }
            return true;
        }
        else if ((int)telegram.Msg == 1)//第一次进入暗黑2012
        {
            // Sets up the screen: buttons, data, peek cost and sprites are initialised, the
            // countdown is shown in its before-flip state starting from FPTOTALTIME, and the
            // current gold is displayed.
            entityType.InitQueDingBtn();
            entityType.InitData();
            entityType.SetTouKanGold();
            entityType.InitSpritesAndButtons();
            entityType._fanpaiorlikai = false;
            entityType.SetDaojishiText(entityType._fanpaiorlikai);
            entityType.SetDaojishiNumText(entityType.FPTOTALTIME);
            int goldnum = (int)GameDatas.tServerUserData.c_gr_l.dwGolds; //显示金币
            entityType.SetGoldNumText(goldnum);
            entityType.InitFanPaiButtonsAndSprites();
            return true;
        }
        else if ((int)telegram.Msg == 169)
        {
            // Single peek: the cost comes from CleanCd.getNum and is deducted through
            // UpdataViewUser. The displayed figure is computed locally from the earlier gold value
            // and clamped at 0, so with 5 gold and a cost of 12 the label shows 0, not -7.
            int goldnum = (int)GameDatas.tServerUserData.c_gr_l.dwGolds; //显示金币
            int hao = CleanCd.getNum(12);
            entityType.UpdataViewUser(new int[] { 2, 0, -hao });
            goldnum -= hao;
            if (goldnum <= 0)
            {
                goldnum = 0;
            }
            entityType.SetGoldNumText(goldnum);

            // The payload holds one GiftCard whose type and value are shown on a peek animation,
            // which is placed at and parented to slot toukanmarkID. The slot's sprite switches to
            // the in-progress texture until the 2 branch restores it.
            SystemPackage p = (SystemPackage)telegram._BehaObj;
            byte[] val = p.dataObj;
            GiftCard _BehavObj = new GiftCard();
            _BehavObj = (GiftCard)(GameTools.BytesToStruct(val, typeof(GiftCard)));
            int _type = _BehavObj.GiftType;
            int typeValue = (int)_BehavObj.GiftNum;

            UnityEngine.Debug.Log("获得物品的类型：" + _BehavObj.GiftType);
            UnityEngine.Debug.Log("获得物品的数量或者装备的ID ： " + _BehavObj.GiftNum);
            entityType.sixtoukanAs[entityType.toukanmarkID] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(entityType._toukanAnimation, entityType._dipaiPoints[entityType.toukanmarkID].position, UnityEngine.Quaternion.identity);
            entityType.sixtoukanAs[entityType.toukanmarkID].transform.parent = entityType._dipaiPoints[entityType.toukanmarkID];
            TKAnimScript tkas = entityType.sixtoukanAs[entityType.toukanmarkID].GetComponent<TKAnimScript>();
            tkas.markID = entityType.toukanmarkID;

            tkas.SetPaiInfo(_type, typeValue);
            entityType._toukansprites[entityType.toukanmarkID].renderer.material.mainTexture = entityType._toukanzhong;

            return true;

        }
        else if ((int)telegram.Msg == 170)//全部偷看
        {
            // Peek-all charges gold and clamps the label the same way as a single peek, with a
            // different CleanCd.getNum key. It also sets reSetQuanbutoukanDel so that the 2 branch
            // counts finished slots.
            int goldnum = (int)GameDatas.tServerUserData.c_gr_l.dwGolds; //显示金币

            int hao = CleanCd.getNum(13);
            entityType.UpdataViewUser(new int[] { 2, 0, -hao });
            goldnum -= hao;
            if (goldnum <= 0)
            {
                goldnum = 0;
            }
            entityType.SetGoldNumText(goldnum);

            entityType.reSetQuanbutoukanDel = true;
            entityType._quanbutoukansprite.renderer.material.mainTexture = entityType._quanbutoukanzhong;
            SystemPackage p = (SystemPackage)telegram._BehaObj;
            byte[] tmpdata = p.dataObj; 
            //解析数据为GiftCard数组
            int length = tmpdata.Length;
            byte[] data = new byte[length];
            Array.Copy(tmpdata, 0, data, 0, length);
            int posNum = 0;
            // The payload is a run of fixed-size GiftCard records. num uses integer division, so
            // if a record were 8 bytes, a 50-byte payload would give 6 records and its last 2
            // bytes would be ignored.
            int hdsize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GiftCard));
            int num = length / hdsize;
            for (int i = 0; i < num; i++)
            {

                byte[] newData = new byte[hdsize];
                Array.Copy(data, posNum, newData, 0, hdsize);
                posNum += hdsize;


                // Record i maps to slot i. Slots that already have a peek animation, such as one
                // started by a single peek, are skipped, so no slot gets a second one.
                if (entityType.sixtoukanAs[i] == null)//当偷看的精灵不存在的时候
                {

                    GiftCard AniSq = new GiftCard();
                    AniSq = (GiftCard)(GameTools.BytesToStruct(newData, typeof(GiftCard)));
                    int _type = AniSq.GiftType;
                    int typeValue = (int)AniSq.GiftNum;
                    entityType.sixtoukanAs[i] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(entityType._toukanAnimation, entityType._dipaiPoints[i].position, UnityEngine.Quaternion.identity);
                    entityType.sixtoukanAs[i].transform.parent = entityType._dipaiPoints[i];
                    TKAnimScript fpName = entityType.sixtoukanAs[i].GetComponent<TKAnimScript>();
                    fpName.markID = i;
                    fpName.SetPaiInfo(_type, typeValue);
                }

            }
            return true;
        }

        else if ((int)telegram.Msg == 171)
        {
            // Flip result: the payload is split into records the same way as for peek-all, but
            // only the record at fanpaimarkID is decoded.
            SystemPackage p = (SystemPackage)telegram._BehaObj;
            byte[] tmpdata = p.dataObj;
            //解析数据为GiftCard数组
            int length = tmpdata.Length;
            byte[] data = new byte[length];
            Array.Copy(tmpdata, 0, data, 0, length);
            int posNum = 0;
            int hdsize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(GiftCard));
            int num = length / hdsize;
            for (int i = 0; i < num; i++)
            {

                byte[] newData = new byte[hdsize];
                Array.Copy(data, posNum, newData, 0, hdsize);
                posNum += hdsize;


                if (i == entityType.fanpaimarkID)
                {

                    GiftCard AniSq = new GiftCard();
                    AniSq = (GiftCard)(GameTools.BytesToStruct(newData, typeof(GiftCard)));
                    // These two fields are what the 3 branch later turns into the reward, and the
                    // same values are shown on the flip animation.
                    entityType._tempType = AniSq.GiftType;
                    entityType._tempValue = (int)AniSq.GiftNum;
                    entityType.sixfanpaiAs[i] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(entityType._fanpaiAnimation, entityType._dipaiPoints[i].position, UnityEngine.Quaternion.identity);
                    entityType.sixfanpaiAs[i].transform.parent = entityType._dipaiPoints[i];
                    FPAnimScript fpName = entityType.sixfanpaiAs[i].GetComponent<FPAnimScript>();
                    fpName.markID = i;
                    fpName.SetPaiInfo(entityType._tempType, entityType._tempValue);
                }

            }
            return true;
        }
        else if ((int)telegram.Msg == 174)//获得当前装备的物品的位置
        {
            SystemPackage p = (SystemPackage)telegram._BehaObj;
            byte[] val = p.dataObj;
            GiftCardItemPos _BehavObj = new GiftCardItemPos();
            _BehavObj = (GiftCardItemPos)(GameTools.BytesToStruct(val, typeof(GiftCardItemPos)));
            // Stores the bag position that the 3 branch uses as the item-slot index for an
            // equipment reward.
            entityType._tempPos = (int)_BehavObj.GiftCardPos;
            return true;
        }
        else if ((int)telegram.Msg == 172)//偷看牌失败  还原状态
        {
            UnityEngine.Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>金币不足_fanpaiState");
            // A toukanmarkID of 6 takes the peek-all path, which re-enables every peek button,
            // every flip button and the peek-all button. Any other value restores only that one
            // slot. The gold label is not changed here.
            if (entityType.toukanmarkID == 6)//当点击全部偷看的时候
            {
                for (int i = 0; i < entityType._toukanbtns.Length; i++)
                {
                    entityType._toukanbtns[i].SetValueChangedDelegate(entityType.TouKanBtnsDel);
                }
                for (int j = 0; j < entityType._fanpaibtns.Length; j++)
                {
                    entityType._fanpaibtns[j].controlIsEnabled = true;
                }

                entityType._quanbutoukanbtn.SetValueChangedDelegate(entityType.TouKanBtnsDel);
            }
            else
            {
                entityType._toukanbtns[entityType.toukanmarkID].SetValueChangedDelegate(entityType.TouKanBtnsDel);
                entityType._fanpaibtns[entityType.toukanmarkID].controlIsEnabled = true;
            }

            return true;
        }
        else if ((int)telegram.Msg == 173)
        {
            // Makes the 3 branch skip writing an equipment reward and report a full bag instead.
            entityType._bagisfull = true;
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}
