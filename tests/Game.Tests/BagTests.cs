// Bag and equipment (ItemSave 108): the inventory, wear and take off (ChangeEquip 404), the system box, a stat's
// explanation (LookUserAttribute), selling (ItemSell 110, through College's prompt) and repairing (RepairEquip 111);
// the system shop (SystemShop), whose items are bought through ItemBy (113).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BagTests
{
    // Axe: weapon, durability 40, level 3, damage 7-9, power 11, sells for 50 silver; Cap: head, armour 5; Gem: a plain item;
    // Pike: a level 250 weapon with a PVP strength socket.
    const string Items = " 13 105 tagData_ItemInfo dwId=5 szName=\"Axe\" cbType=0 wDurability=40 cbLevel=3 dwMinDamage=7 dwMaxDamage=9 dwPower=11 salePrice=hex:0232000000\n"
        + " 13 105 tagData_ItemInfo dwId=6 szName=\"Cap\" cbType=1 wDurability=20 cbLevel=2 dwArmor=5\n"
        + " 13 105 tagData_ItemInfo dwId=8 szName=\"Gem\" cbType=7 wDurability=9\n"
        + " 13 105 tagData_ItemInfo dwId=9 szName=\"Pike\" cbType=0 wDurability=40 cbLevel=250 cbPVPStrenghtTrough=1\n";

    // The log in, a sync of the item table (the task board's queries go unanswered), then the loss advice's equipment
    // button opens the equipment page and hooks the magic book's tabs. The bag the server sends: one row of four slots,
    // the Axe (worn down to 30) at 108, the Cap worn on the head (1), the Gem at 109, and what `bag` adds.
    static World InBag(string more, string bag = "")
    {
        World w = new World(World.LandReplies + "on 11 1\n 11 100 CMD_GR_LogonSuccess cbOccupation=1 dwLevel=5 dwSilvers=4000 dwMaxHp=100"
            + " normalMission.cbMainJobLine=67\non 13 1\n 13 100 CMD_GR_DataVarInfo szVar[4]=1\non 13 2 CMD_GR_Data dwID=5\n" + Items + " 13 150\n"
            + "on 108 1\n 108 102 CMD_GR_BagSpaceSave dwBagSpace=4\n 108 100 CMD_GR_ItemInf dwItemId=5 byteBagPos=108 wDurability=30\n"
            + " 108 100 CMD_GR_ItemInf dwItemId=6 byteBagPos=1 wDurability=20\n 108 100 CMD_GR_ItemInf dwItemId=8 byteBagPos=109\n" + bag + " 108 101\n" + more);
        w.EnterCity();
        Press(w, "zhuangbeiBtn");
        return w;
    }

    static void Press(World w, params string[] names)
    {
        foreach (string name in names)
        {
            w.player.Do("press " + name);
            // (a dialog box opens over some frames before its text shows)
            w.player.Frames(10);
            w.Until(() => !w.player.Show().Contains("(locked)"));
        }
    }

    static string Sent(World w, int main)
    {
        lock (w.server.Received) return string.Join(" ", w.server.Received.Where(p => p.main == main).Select(p => p.sub + ":" + BitConverter.ToString(p.body)));
    }

    static void Shows(World w, params string[] lines)
    {
        string shown = w.player.Show();
        foreach (string line in lines) Assert.Contains(line + "\n", shown);
    }

    [Fact]
    public void TheItemPageLoadsTheBagAndShowsTheSelectedItem()
    {
        using World w = InBag("");
        Assert.Equal("1:", Sent(w, 108));
        Press(w, "_Magic_Navigation_Btns2", "_itemSellList/itemButtons1");
        Shows(w, "panel: _Wu_Pin_Panel", "_Bag_Text_Num: 2/4", "_EquipName: Axe", "_EquipDurability: 耐久:30/40", "_EquipPos: 武器");
        Assert.Equal(108, w.Find<ItemSave>()._slelect_itemPos);
    }

    // A level 250 weapon with a PVP strength socket at level 10: (6^(250/270) + 5) × 10 × 0.2 gives 21.
    [Fact]
    public void ASocketsBonusGrowsWithTheItemsLevel()
    {
        using World w = InBag("", " 108 100 CMD_GR_ItemInf dwItemId=9 byteBagPos=110 byteSock9=10\n");
        Press(w, "_Magic_Navigation_Btns2", "_itemSellList/itemButtons3");
        Assert.Contains("强度插槽:Lv10(+21)", w.player.Show());
    }

    [Fact]
    public void WearingAndTakingOffRecomputeTheHerosAttributes()
    {
        using World w = InBag("on 404 1\n 404 100 CMD_GR_ChangeEquipSucess nHpChanged=20\non 404 3\n 404 100 CMD_GR_ChangeEquipSucess cbItemPos=107\n");
        Press(w, "_equipSellList/itemButtons1", "_WearEquip_Btn");
        Shows(w, "dialog: 装备Axe成功!", "Hp: 1/120", "PhysicalDamage: 7-7", "MinDamage: 7", "MaxDamage: 9", "Stenth: 11", "Armor: 5");
        Press(w, "_Hu_Jia_btn");
        Shows(w, "panel: LookUserAttributePanel", "5 护甲值  减免所受到的物理伤害 0.33%");
        Press(w, "_item_btns1", "_DoffEquip_Btn");
        Shows(w, "dialog: 卸下Cap成功!", "Armor: 0");
        // wear the Axe (108) on the empty weapon slot 0; take the Cap off slot 1 into the first empty bag slot, 107
        Assert.Equal("1:05-00-00-00-6C-00-00-00-FF-FF-FF-00-00-00-00-00 3:FF-FF-FF-00-6B-00-00-00-06-00-00-00-01-00-00-00", Sent(w, 404));
        Assert.Equal(5u, GameDatas.tServerUserData.c_gr_iteminf[0].dwItemId);
        Assert.Equal(6u, GameDatas.tServerUserData.c_gr_iteminf[107].dwItemId);
    }

    [Fact]
    public void ARefusedChangeShowsItsDialogAndUnlocks()
    {
        using World w = InBag("on 404 1\n 404 108\n");
        Press(w, "_equipSellList/itemButtons1", "_WearEquip_Btn");
        Shows(w, "dialog: 角色等级不足,无法装备!");
        Assert.Equal(0u, GameDatas.tServerUserData.c_gr_iteminf[0].dwItemId);
    }

    [Fact]
    public void AnItemIsTakenOutOfTheSystemBoxIntoTheBag()
    {
        using World w = InBag("on 404 4\n 404 106 CMD_GR_TakeSysItemSuccess cbDstPos=110\n", " 108 100 CMD_GR_ItemInf dwItemId=6 byteBagPos=7 dwStandSecond=100\n");
        Press(w, "_Magic_Navigation_Btns2", "_itemSellList/itemButtons0", "_Ti_Qu");
        Assert.Equal("4:06-00-00-00-07-00-00-00-00-00-00-00-00-00-00-00", Sent(w, 404));
        Shows(w, "dialog: 提取Cap成功,并占用1个背包位置!", "_Bag_Text_Num: 3/4");
        Assert.Equal(0u, GameDatas.tServerUserData.c_gr_iteminf[7].dwItemId);
        Assert.Equal(6u, GameDatas.tServerUserData.c_gr_iteminf[110].dwItemId);
    }

    [Fact]
    public void TheSelectedItemIsSoldForItsSalePrice()
    {
        using World w = InBag("on 110 1\n 110 100\n");
        Press(w, "_Magic_Navigation_Btns2", "_Mai_Chu");
        Shows(w, "dialog: 请选择一件需要卖出的物品");
        Press(w, "_itemSellList/itemButtons1", "_Mai_Chu");
        Shows(w, "_TwoEnterText: 卖出Axe,获得50银币,确认卖出吗?");
        Press(w, "College/_enterButton");
        Assert.Equal("1:6C", Sent(w, 110));
        Shows(w, "dialog: 卖出Axe成功,获得50银币", "_silver_Num: 4050", "_Bag_Text_Num: 1/4");
        Assert.Equal(0u, GameDatas.tServerUserData.c_gr_iteminf[108].dwItemId);
    }

    [Fact]
    public void TheSelectedItemIsRepairedForLevelTimesLostDurability()
    {
        using World w = InBag("on 111 1\n 111 100 CMD_GR_RepairResult dwCost=30\n");
        Press(w, "_Magic_Navigation_Btns2", "_itemSellList/itemButtons2", "_Repait_Equip_Btn");
        Shows(w, "dialog: 该物品不需要修理");
        Press(w, "_itemSellList/itemButtons1", "_Repait_Equip_Btn");
        Shows(w, "_ShowDiaText: 修理Axe,消耗30银币,确认修理吗?");
        Press(w, "RepairEquip/_ShowDiaEnterButton");
        Assert.Equal("1:05-00-00-00-6C-00-00-00", Sent(w, 111));
        Shows(w, "dialog: 修理Axe成功,消耗30银币", "_silver_Num: 3970", "_EquipDurability: 耐久:40/40");
        Press(w, "_Repait_Equip_Btn");
        Shows(w, "dialog: 装备没有损坏,无需修理!");
    }

    [Fact]
    public void ARepairRefusedWithAnyErrorUnlocksTheScreen()
    {
        using World w = InBag("on 111 1\n 111 104 CMD_GR_RepairError dwErrorID=3\n");
        Press(w, "_Magic_Navigation_Btns2", "_itemSellList/itemButtons1", "_Repait_Equip_Btn", "RepairEquip/_ShowDiaEnterButton");
        Shows(w, "dialog: 9-数据库查询异常", "_silver_Num: 4000", "_EquipDurability: 耐久:30/40");
    }

    // The shop (level 5) opened from the store building's button; a warrior's list starts with the Sword (782: shop level
    // 3, 1000 silver), then the Mail (2: shop level 8).
    static World InShop(string more)
    {
        World w = new World(World.CityReplies("dwSilvers=5000 normalMission.cbMainJobLine=20 buildingInfo.cbShopLevel=5",
            "5 tagData_ItemInfo dwId=782 szName=\"Sword\" cbCharacterLevel=3 wDurability=40 gainCost=hex:00e8030000",
            "5 tagData_ItemInfo dwId=2 szName=\"Mail\" cbCharacterLevel=8 gainCost=hex:00e8030000") + more);
        w.EnterCity();
        Press(w, "_Store", "商店");
        return w;
    }

    [Fact]
    public void TheSystemShopSellsTheFirstItemIntoTheBag()
    {
        using World w = InShop("on 113 1\n 113 100 CMD_GR_ItemBuySuccess cbItemPos=108\n");
        Press(w, "_Shop_Buy_Btn");
        Shows(w, "_EquipName: Sword", "_ShowDiaText: 购买Sword,花费1000银币,确认购买吗?");
        Press(w, "ItemBy/_ShowDiaEnterButton");
        w.Until(() => w.player.Show().Contains("dialog: 成功获得Sword,花费1000银币.\n"));
        Assert.Equal("1:0E-03-00-00", Sent(w, 113));
        Shows(w, "_silver_Num: 4000");
        Assert.Equal(782u, GameDatas.tServerUserData.c_gr_iteminf[108].dwItemId);
        Assert.Equal(40, GameDatas.tServerUserData.c_gr_iteminf[108].wDurability);
    }

    [Fact]
    public void TheShopRefusesAnItemAboveItsLevelAndAPurchaseTheSilverDoesNotCover()
    {
        using World w = InShop("on 113 1\n 113 101 CMD_GR_ItemBuyError dwErrorCode=1\n");
        Press(w, "SystemShop/itemButtons1", "_Shop_Buy_Btn");
        Shows(w, "_EquipName: Mail", "dialog: 购买改物品需要您的商店等级达到(8)级!");
        Assert.Equal("", Sent(w, 113));
        Press(w, "SystemShop/itemButtons0", "_Shop_Buy_Btn", "ItemBy/_ShowDiaEnterButton");
        w.Until(() => w.player.Show().Contains("dialog: 银币不足!\n") && !w.player.Show().Contains("(locked)"));
        Assert.Equal("1:0E-03-00-00", Sent(w, 113));
        Shows(w, "_silver_Num: 5000");
        Assert.Equal(0u, GameDatas.tServerUserData.c_gr_iteminf[108].dwItemId);
    }
}
