/*
 * Applies the server's item-save replies to the ItemSave entity, reading each one from the
 * telegram's SystemPackage payload. An item reply is stored by its byteBagPos in the shared user
 * data and also kept as the entity's latest item. The bag-space reply stores the space struct and
 * sets itemCount to the slot count divided by four. The end reply stamps the load time and
 * refreshes the view, and any other message number goes to the base state.
 */
using UnityEngine;

/// <summary>
/// 处理服务器返回的背包数据：100一格物品，102背包大小，101发送完毕
/// </summary>
public class ItemSave_Global : State<ItemSave>
{
    private static ItemSave_Global m_instance;

    public static ItemSave_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ItemSave_Global();
        }
        return m_instance;
    }

    public override bool OnMessage(ItemSave entityType, Telegram telegram)
    {
        switch (telegram.Msg)
        {
            case (int)SUB_GR_ITEMSAVE.SUB_GR_RESPONSE_ITEMSAVE:
                {
                    SystemPackage sys_p = (SystemPackage)telegram._BehaObj;
                    CMD_GR_ItemInf item = (CMD_GR_ItemInf)GameTools.BytesToStruct(sys_p.dataObj, typeof(CMD_GR_ItemInf));
                    //按背包位置存
                    GameDatas.tServerUserData.c_gr_iteminf[item.byteBagPos] = item;
                    // Each item reply overwrites this field, so after a run of replies it holds
                    // the last item received.
                    entityType.cmd_gr_ItemInf = item;
                    return true;
                }
            case (int)SUB_GR_ITEMSAVE.SUB_GR_BAGSPACESAVE:
                {
                    SystemPackage sys_p = (SystemPackage)telegram._BehaObj;
                    CMD_GR_BagSpaceSave bag = (CMD_GR_BagSpaceSave)GameTools.BytesToStruct(sys_p.dataObj, typeof(CMD_GR_BagSpaceSave));
                    GameDatas.tServerUserData.cmd_gr_BagSpceSave = bag;
                    //dwBagSpace是格数，每行4格
                    entityType.itemCount = (int)(bag.dwBagSpace / 4);
                    return true;
                }
            case (int)SUB_GR_ITEMSAVE.SUB_GR_ITEMSAVE_END:
                {
                    //背包是空的也算取过了
                    if (entityType.cmd_gr_ItemInf == null)
                    {
                        entityType.cmd_gr_ItemInf = new CMD_GR_ItemInf();
                    }
                    entityType._dataTime = Time.time;
                    entityType.ViewItemSave();
                    return true;
                }
        }
        return base.OnMessage(entityType, telegram);
    }
}
