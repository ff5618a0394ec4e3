/*
 * Checks the City right after log in. One test matches the resource bar's labels against the
 * CMD_GR_LogonSuccess values the scripted server sends. The other matches the entity registry
 * against a fixed table of ids and type names. Both tests build their World through InCity, which
 * routes Debug output into the caller's list so a test can fail on any logged exception.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CityTests
{
    // The game server's log in (the values the City's resource bar shows); what is logged from the log in on.
    static World InCity(List<string> log)
    {
        World w = new World(World.CityReplies("dwLevel=23 dwGolds=310 dwSilvers=4020 dwFoods=950 dwMaxHp=150 dwMagicPoints=61"
            + " dwEnergyPoints=72 dwGloryPoints=83 szPlayerName=\"hero7\""));
        // Debug.output is replaced before EnterCity, so the messages logged during the log in
        // itself reach the caller's list.
        Debug.output = s => log.Add(s);
        w.EnterCity();
        return w;
    }

    [Fact]
    public void EnteringTheCityShowsTheLogInValuesInTheResourceBar()
    {
        List<string> log = new List<string>();
        using (World w = InCity(log))
        {
            string shown = w.player.Show();
            // Food is expected as 800 although the log in sent dwFoods=950, so a change that
            // prints dwFoods as it arrives fails here. Each label is matched with its trailing
            // newline, so "_gold_Num: 310" cannot pass on a value such as 3100.
            foreach (string label in new[] { "_energy_Num: 72", "_food_Num: 800", "_gold_Num: 310", "_honor_Num: 83", "_magic_Num: 61", "_silver_Num: 4020", "_TouXiangLevel: 23" })
            {
                Assert.Contains(label + "\n", shown);
            }
            Assert.DoesNotContain(log, s => s.StartsWith("Exception"));
        }
    }

    [Fact]
    public void EveryCityEntityIsRegisteredUnderItsId()
    {
        // Tokens alternate between an entity id and a type name. A null separator array splits on
        // any whitespace, and RemoveEmptyEntries drops the empty pieces left by the verbatim
        // string's line breaks and indentation.
        string[] expected = (@"3000 ViewNavigation 3001 UpdataViewItem 618 NewUserTask 117 Activity 402 AppendBuildSock 19 Arena 401 ArenaSave
            107 BagSpace 403 BuildingCd 16 BuildingLevelUp 404 ChangeEquip 211 Charts 405 CleanCd 20 College 204 Convm 234 CreateDuWu
            12 CreateName 212 DayJob 235 DuiWuInfo 15 Email 215 FoodBuy 214 FoodPriceChange 114 FoodSell 203 Fruition 238 FuBenMiaoShu
            205 Gainm 670 GameHelp 301 GamePay 619 GameSetting 237 GeRenSai 406 Geminla 3002 GeneralDialogue 109 GetPay 407 Gift
            243 Gonglue 408 GovernmentUp 116 GovmentSave 249 HaoYouJiangLi 250 HaoYouJiangLi_1 251 HaoYouJiangLi_2 247 HuoDongFrame
            248 HuoDongJiangLi 113 ItemBy 108 ItemSave 110 ItemSell 236 JinGongLue 617 LookUserAttribute 201 MSG 245 RandomSend
            111 RepairEquip 112 Replenish 206 Repute 409 Revenue 410 RevenueSave 210 Strategy 5 SystemMsg 213 TaskInfo 616 TaskRemind
            244 TongYong 411 Training 232 ZZDa 233 ZZXiao 230 Zhengzhan 252 ZhuanPan 239 View_Fight 242 View_Result_Bg 240 View_Single
            241 View_More 246 LoseNote 253 FanPai 1001 ReceiveModel 1002 SocketError 1003 ScreenLock 1004 DialogueModel")
            .Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
        using (World w = InCity(new List<string>()))
        {
            List<string> registered = new List<string>();
            // Steps by two, so expected must keep an even token count. A missing entity is
            // recorded as "none" instead of throwing, so the single Equal below reports every
            // mismatched id at once.
            for (int i = 0; i < expected.Length; i += 2)
            {
                BaseGameEntity e = EntityManager.Instance().GetEntityFromID(int.Parse(expected[i]));
                registered.Add(expected[i] + " " + (e == null ? "none" : e.GetType().Name));
            }
            // Rebuilds the same "id Name" pairs from expected and compares the sequences in order,
            // so the count and the order of entries both have to match.
            Assert.Equal(Enumerable.Range(0, expected.Length / 2).Select(i => expected[2 * i] + " " + expected[2 * i + 1]), registered);
        }
    }
}
