/*
 * Global message handler for JinGongLue entities. One message wires the jingong and gonglue
 * value-changed delegates to the entity's listeners, and another runs the bring-in and dismiss
 * navigation. A third builds a stage reward summary from local SQLite tables, writes it to
 * fubenInfo.Text and then wires the same delegates. The summary reads the stage row for energy,
 * probability and drop type, looks up the first listed equipment id for drop type 0, and picks
 * reputation from the static fubenId. Other messages go to the base State handler.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class JinGongLue_Global : State<JinGongLue>
{
    private static JinGongLue_Global m_instance;
    public JinGongLue_Global() { }
    public static JinGongLue_Global Instance()
    {
        if (null == m_instance)
        {
            m_instance = new JinGongLue_Global();
        }
        return m_instance;
    }
    public override void Enter(JinGongLue entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(JinGongLue entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(JinGongLue entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(JinGongLue entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)MessageType.BTNADDLINSTER)
        {
            Debug.LogWarning("BTNADDLINSTER");
            entityType.jingong.SetValueChangedDelegate(entityType.JinGongLIstener);
            entityType.gonglue.SetValueChangedDelegate(entityType.GongLueLIstener);
            return true;
        }
        
        if (telegram.Msg == (int)MessageType.STR_INFO)
        {

            // The payload must be a XiaoData, because the as-cast gives null for other types and
            // the next line would then throw.
            XiaoData dataObj = telegram._BehaObj as XiaoData;
            int fubenInfo = dataObj.xiaoId;

            int needenergy = 0;
            int rewardscore = 0;
            string jianggeItemstr = string.Empty;
            int tempProportion = 0;
            string proportion = string.Empty;
            int TextType = 0;

            // The stage id is stored in shared static state before any query runs, so it is set
            // even when the queries find no rows.
            PublicBianLiang.xiaoguankaId = fubenInfo;

             #region 数据读取
                // If several rows match, the last one read wins. If none match, energy,
                // probability and drop type all stay 0, so the equipment branch runs.
                SqliteDataReader stageReader = ClientSqllite.db.ExecuteQuery("select * from DT_CstmsPssInf where ID = '" + fubenInfo + "'");
                    while (stageReader.Read())
                    {
                            needenergy = stageReader.GetInt32(stageReader.GetOrdinal("Energy"));//消耗能量

                            tempProportion = stageReader.GetInt32(stageReader.GetOrdinal("Proportion"));//几率
                            TextType = stageReader.GetInt32(stageReader.GetOrdinal("Type"));//掉落类型

                    }
                    // Probability maps to one of four labels by inclusive upper bound: up to 10,
                    // 11 to 30, 31 to 50, and above 50. For example, a Proportion of 30 takes the
                    // second label and 31 takes the third; negative values fall into the first
                    // band.
                    if (tempProportion <= 10)
                    {
                        proportion = "极小概率";
                    }
                    else if (tempProportion <= 30)
                    {
                        proportion = "小概率";
                    }
                    else if (tempProportion <= 50)
                    {
                        proportion = "中等概率";
                    }
                    else 
                    {
                        proportion = "大概率";
                    }
            #endregion

                    // Drop type 0 names one equipment item and type 1 uses a fixed text. Any other
                    // type leaves jianggeItemstr empty, so the final text shows an empty item
                    // followed by the probability label.
                    switch (TextType)
                    {
                        case 0:

                            string equipmentInfo = string.Empty;

                            #region 数据读取
                                // This reads the same row as the first query, this time for its
                                // EquipmentInfo column; if no row matches, equipmentInfo stays
                                // empty.
                                SqliteDataReader equipmentReader = ClientSqllite.db.ExecuteQuery("select * from DT_CstmsPssInf where ID = '" + fubenInfo + "'");
                                    while (equipmentReader.Read())
                                    {
                                            equipmentInfo = equipmentReader.GetString(equipmentReader.GetOrdinal("EquipmentInfo"));//宝箱装备信息
                                    }
                            #endregion

                                Debug.Log("equipmentInfo : "+equipmentInfo);

                            // EquipmentInfo is a comma-separated list of item ids; an empty
                            // or non-numeric entry reads as 0.
                            string[] itemIdTexts = equipmentInfo.Split(',');

                            int[] itemIds = new int[itemIdTexts.Length];
                            
                            // The loop stops at the first nonzero id, because the break after the
                            // item switch leaves the for loop while the inner breaks only leave
                            // the switch. Zero ids set "无" and move on. For "0,1203", the first
                            // entry sets "无" and the second replaces it with the item text; for
                            // "0,0" or an empty string, the result stays "无".
                            for (int i = 0; i < itemIds.Length; i++)
                            {
                                int.TryParse(itemIdTexts[i], out itemIds[i]);
    
                                if (itemIds[i] != 0)
                                {

                                    int itemType = 0;
                                    int itemlevel = 0;

                                    #region 数据读取
                                        // Reads the equipment row's level and type. With no
                                        // matching row both stay 0, which formats as a type-0 item
                                        // at level 0.
                                        SqliteDataReader tempReader = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '" + itemIds[i] + "'");
                                            while (tempReader.Read())
                                            {
                                                    itemlevel = tempReader.GetInt32(tempReader.GetOrdinal("Level"));//装备等级
                                                    itemType = tempReader.GetInt32(tempReader.GetOrdinal("Type"));//装备类型 
                                            }
                                    #endregion

                                    string str = string.Empty;
                                    // Types 0 to 6 build the same pattern around a slot name with
                                    // the level after Gs, and type 7 uses a fixed item name. Any
                                    // other type leaves jianggeItemstr as it was: empty, or "无"
                                    // from an earlier zero id.
                                    switch (itemType)
	                                {
                                        case 0:
                                            str = "武器";
                                            jianggeItemstr = "各职业"+str+"(Gs" + itemlevel + ")";
                                            break;
                                        case 1:
                                            str = "头部";
                                            jianggeItemstr = "各职业" + str + "(Gs" + itemlevel + ")";
                                            break;
                                        case 2:
                                            str = "胸部";
                                            jianggeItemstr = "各职业" + str + "(Gs" + itemlevel + ")";
                                            break;
                                        case 3:
                                            str = "手部";
                                            jianggeItemstr = "各职业" + str + "(Gs" + itemlevel + ")";
                                            break;
                                        case 4:
                                            str = "腿部";
                                            jianggeItemstr = "各职业" + str + "(Gs" + itemlevel + ")";
                                            break;
                                        case 5:
                                            str = "披风";
                                            jianggeItemstr = "各职业" + str + "(Gs" + itemlevel + ")";
                                            break;
                                        case 6:
                                            str = "饰品";
                                            jianggeItemstr = "各职业" + str + "(Gs" + itemlevel + ")";
                                            break;
                                        case 7:
                                            str = "道具";
                                            jianggeItemstr = "邪恶精华(Gs" + itemlevel + ")";
                                            break;
	                                } 
                                    break;
                                }
                                jianggeItemstr = "无";
                         }
                            break;
                            case 1:
                            jianggeItemstr = "大量宝贝";
                            break;
                    }

            //声望
                    if ((PublicBianLiang.fubenId == 9 || PublicBianLiang.fubenId == 10 || PublicBianLiang.fubenId == 11) || (PublicBianLiang.fubenId == 20 || PublicBianLiang.fubenId == 21 || PublicBianLiang.fubenId == 22))
                    {
                        rewardscore = 5;

                    }

                    else if ((PublicBianLiang.fubenId == 5 || PublicBianLiang.fubenId == 16))
                    {
                        rewardscore = 5;
                    }


                    else if ((PublicBianLiang.fubenId == 6 || PublicBianLiang.fubenId == 17))
                    {
                        rewardscore = 3;
                    }
                    else
                    {
                        rewardscore = 0;
                    }
                
                    // The probability label is appended only when an item is named; with "无" the
                    // third line ends at the item text.
                    if (jianggeItemstr.Equals("无"))
                    {
                        entityType.fubenInfo.Text = "[#9a5624]获得能量 : " + needenergy + "[#]\n" +
                                                    "[#9a5624]获得声望 : " + rewardscore + "[#]\n" +
                                                    "[#9a5624]获得物品 : " + jianggeItemstr + "[#]";
                    }
                    else
                    {
                        entityType.fubenInfo.Text = "[#9a5624]获得能量 : " + needenergy + "[#]\n" +
                                                    "[#9a5624]获得声望 : " + rewardscore + "[#]\n" +
                                                    "[#9a5624]获得物品 : " + jianggeItemstr + "(" + proportion + ")[#]";
                    }


             // Wiring the listeners here as well means they are set whenever a summary is built,
             // even if BTNADDLINSTER never arrived.
             entityType.jingong.SetValueChangedDelegate(entityType.JinGongLIstener);
             entityType.gonglue.SetValueChangedDelegate(entityType.GongLueLIstener);
            return true;
        }
        // Unlike the Gonglue handler, this branch only navigates and does not call Des().
        if (telegram.Msg == (int)MessageType.GONGLUE)
        {
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_BRING_IN, entityType._BringIn);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.NAVIGATION_DISSMISS, entityType._DissMiss);
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }

}
