/*
 * Handles the server replies that reach the campaign screen: each reply is shown to the player,
 * stored in shared static data, or handed on to another receiver. ZhengZhan_Global is a single
 * state object, created on first use and shared by every Zhengzhan. Its Enter, Execute and Exit
 * only call the base State, so all its own behaviour is in OnMessage. OnMessage matches the
 * telegram's Msg id and usually casts the payload to SystemPackage, sometimes turning its bytes
 * into a struct with GameTools.BytesToStruct. It then writes results into shared fields on
 * HuoDongFrame.instance, FightFactoryMgr or the entity, opens dialogs, and sends new messages
 * through MessageDispatcher.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZhengZhan_Global : State<Zhengzhan>
{
	/// <summary>
	/// The one object that Instance returns. It stays null until the first call to Instance.
	/// </summary>
	private static ZhengZhan_Global m_instance;

    public ZhengZhan_Global():base()
	{
	}

	/// <summary>
	/// Creates the state the first time it is called and returns that same object afterwards. The
	/// object keeps no data of its own, so it can be shared; each call reads and writes only the
	/// Zhengzhan passed in.
	/// </summary>
	public static ZhengZhan_Global Instance()
	{
		if (m_instance == null)
		{
			m_instance = new ZhengZhan_Global();
		}
		return m_instance;
	}

	/// <summary>
	/// Enter, Execute and Exit only call the base State. They add no behaviour of their own.
	/// </summary>
	public override void Enter(Zhengzhan entityType)
	{
		base.Enter(entityType);
	}

	public override void Execute(Zhengzhan entityType)
	{
		base.Execute(entityType);
	}

	public override void Exit(Zhengzhan entityType)
	{
		base.Exit(entityType);
	}

	/// <summary>
	/// Branches are tested in sequence by message id and each handled id returns true. An id
	/// missing from this chain reaches base.OnMessage instead. Most branches call closeScreenLock
	/// so the screen accepts input again after a request; 100, 146 to 148's siblings aside, the
	/// branches for 100, 153, 154, 156, 157 and 158 leave the lock as it is.
	/// </summary>
	public override bool OnMessage(Zhengzhan entityType, Telegram telegram)
	{
		// Ids 169, 170, 171 and 174 all work the same way. Each one unlocks the screen, casts the
		// payload to SystemPackage and sends it on unchanged to receiver 253, with the original id
		// as the sub-code so that 253 can tell the four apart. If _BehaObj holds any other
		// non-null type, the cast throws InvalidCastException.
		if (telegram.Msg == 169)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("----------------------偷看一张牌");
			SystemPackage obj = (SystemPackage)telegram._BehaObj;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 253, 169, entityType, obj, null);
			return true;
		}
		if (telegram.Msg == 170)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("----------------------偷看所有牌");
			SystemPackage obj2 = (SystemPackage)telegram._BehaObj;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 253, 170, entityType, obj2, null);
			return true;
		}
		if (telegram.Msg == 171)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("----------------------领取一张牌");
			SystemPackage spk = (SystemPackage)telegram._BehaObj;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 253, 171, entityType, spk, null);
			return true;
		}
		if (telegram.Msg == 174)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("----------------------获取物品背包的位置");
			SystemPackage spk2 = (SystemPackage)telegram._BehaObj;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 253, 174, entityType, spk2, null);
			return true;
		}
		// Ids 172 and 173 do not read the payload. Each shows a fixed dialog and then notifies
		// receiver 253 with null data, so 253 learns only the sub-code.
		if (telegram.Msg == 172)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("----------------------金币不足");
			entityType.dialogue(0, "金币不足");
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 253, 172, entityType, null, null);
            return true;
		}
		if (telegram.Msg == 173)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("----------------------背包满了");
			entityType.dialogue(0, "背包满了");
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 253, 173, entityType, null, null);
			return true;
		}
		// Id 162 copies UserId, HaveFd and AlreadyGet from the decoded struct into
		// HuoDongFrame.instance before dispatching. UserId is cast to int. Receiver 247 gets no
		// data, while 249 also gets the raw package.
		if (telegram.Msg == 162)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 162);
			SystemPackage spk3 = (SystemPackage)telegram._BehaObj;
			byte[] dataObj = spk3.dataObj;
            CMD_GR_SeeFdGift cMD_GR_SeeFdGift = new CMD_GR_SeeFdGift();
			cMD_GR_SeeFdGift = (CMD_GR_SeeFdGift)GameTools.BytesToStruct(dataObj, typeof(CMD_GR_SeeFdGift));
			HuoDongFrame.instance.myId = (int)cMD_GR_SeeFdGift.UserId;
            UnityEngine.Debug.Log("HuoDongFrame.instance.myId : " + HuoDongFrame.instance.myId);
			HuoDongFrame.instance.isHaveFd = cMD_GR_SeeFdGift.HaveFd;
            UnityEngine.Debug.Log("HuoDongFrame.instance.isHaveFd : " + HuoDongFrame.instance.isHaveFd);
			HuoDongFrame.instance.isAlreadyGet = cMD_GR_SeeFdGift.AlreadyGet;
            UnityEngine.Debug.Log("HuoDongFrame.instance.isAlreadyGet : " + HuoDongFrame.instance.isAlreadyGet);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 247, 162, entityType, null, null);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 249, 162, entityType, spk3, null);
			return true;
		}
		if (telegram.Msg == 163)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 163);
			SystemPackage spk4 = (SystemPackage)telegram._BehaObj;
			byte[] dataObj2 = spk4.dataObj;
			CHANGETOINT cHANGETOINT = new CHANGETOINT();
			cHANGETOINT = (CHANGETOINT)GameTools.BytesToStruct(dataObj2, typeof(CHANGETOINT));
			int changed = (int)cHANGETOINT.ERRORCODE;
			// The error code is cast to int before the switch. Codes 0 to 4 each show their own
			// dialog, and only code 0 sets isHaveFd to 1. Any other code shows nothing but is
			// still sent on. For example, code 3 shows the "already has a friend" text, and
			// receiver 251 then gets the boxed int 3 as its data.
			switch (changed)
			{
			case 0:
				entityType.dialogue(0, "添加好友成功");
				HuoDongFrame.instance.isHaveFd = 1;
				break;
			case 1:
                entityType.dialogue(0, "您已经有好友了,不可以继续添加");
				break;
			case 2:
                entityType.dialogue(0, "该玩家不存在");
				break;
			case 3:
                entityType.dialogue(0, "该玩家已经有好友了");
				break;
			case 4:
                entityType.dialogue(0, "不能添加自己为好友");
				break;
			}
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 251, 163, entityType, changed, null);
			return true;
		}
		// Id 164 decodes the same struct as 162 and updates the same three HuoDongFrame fields. It
		// differs in that it notifies only receiver 249, with the package, and sends nothing to
		// 247.
		if (telegram.Msg == 164)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 164);
			SystemPackage spk5 = (SystemPackage)telegram._BehaObj;
			byte[] dataObj3 = spk5.dataObj;
			CMD_GR_SeeFdGift cMD_GR_SeeFdGift2 = new CMD_GR_SeeFdGift();
			cMD_GR_SeeFdGift2 = (CMD_GR_SeeFdGift)GameTools.BytesToStruct(dataObj3, typeof(CMD_GR_SeeFdGift));
			HuoDongFrame.instance.myId = (int)cMD_GR_SeeFdGift2.UserId;
			HuoDongFrame.instance.isHaveFd = cMD_GR_SeeFdGift2.HaveFd;
			HuoDongFrame.instance.isAlreadyGet = cMD_GR_SeeFdGift2.AlreadyGet;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 249, 164, entityType, spk5, null);
			return true;
		}
		// Id 165 has no payload to read. It puts a fixed text into _huodongInfoText and sends that
		// string to receiver 248, then sends null data to 247, in that order.
		if (telegram.Msg == 165)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 165);
			HuoDongFrame.instance._huodongInfoText = "今日无活动奖励";
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 248, 165, entityType, HuoDongFrame.instance._huodongInfoText, null);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 247, 165, entityType, null, null);
			return true;
		}
		if (telegram.Msg == 166)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 166);
			SystemPackage spk6 = (SystemPackage)telegram._BehaObj;
			byte[] dataObj4 = spk6.dataObj;
            UnityEngine.Debug.Log("查看活动奖励成功 de byte[] length : " + dataObj4.Length);
			CMD_GR_ACTGiftBack1 cMD_GR_ACTGiftBack = new CMD_GR_ACTGiftBack1();
			// Logs every byte of the payload one call at a time, so the logging cost grows with
			// the payload length.
			for (int i = 0; i < dataObj4.Length; i++)
			{
                UnityEngine.Debug.Log(">>>>> : " + dataObj4[i]);
			}
			cMD_GR_ACTGiftBack = (CMD_GR_ACTGiftBack1)GameTools.BytesToStruct(dataObj4, typeof(CMD_GR_ACTGiftBack1));
			// GiftInfo is decoded as UTF-16 little-endian (Encoding.Unicode) and then passed
			// through GameTools.CstringZero. The result replaces the shared _huodongInfoText, and
			// that same string object is what receiver 248 receives.
			HuoDongFrame.instance._huodongInfoText = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cMD_GR_ACTGiftBack.GiftInfo));
			for (int j = 0; j < cMD_GR_ACTGiftBack.GiftInfo.Length; j++)
			{
                UnityEngine.Debug.Log("<<<<<< : " + cMD_GR_ACTGiftBack.GiftInfo[j]);
			}
            UnityEngine.Debug.Log("huodongInfoText : " + HuoDongFrame.instance._huodongInfoText);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 248, 166, entityType, HuoDongFrame.instance._huodongInfoText, null);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 247, 166, entityType, null, null);
			return true;
		}
		// Id 167 only notifies receiver 248, with null data. Id 168, below, sends 248 the package
		// instead.
		if (telegram.Msg == 167)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 167);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 248, 167, entityType, null, null);
			return true;
		}
		if (telegram.Msg == 168)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 168);
			SystemPackage obj3 = (SystemPackage)telegram._BehaObj;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 248, 168, entityType, obj3, null);
			return true;
		}
		if (telegram.Msg == 146)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 146);
			SystemPackage spk7 = (SystemPackage)telegram._BehaObj;
			// Stores the same byte array that arrived in the package, not a copy. Receiver 252
			// later gets that array through the dispatch below.
			HuoDongFrame.instance.jifenxinxi = spk7.dataObj;
            UnityEngine.Debug.Log(">>>>>>>>zhengzhanState : spk.dataObj.Length : " + spk7.dataObj.Length + "huodongframe.instance.jifenxinxi : " + HuoDongFrame.instance.jifenxinxi.Length);
			DB_GR_BACK_SEEIFTPOINT dB_GR_BACK_SEEIFTPOINT = new DB_GR_BACK_SEEIFTPOINT();
			// The decoded point struct and gift name are used only for the log lines here.
			// Receivers get the raw bytes and decode them themselves.
			dB_GR_BACK_SEEIFTPOINT = (DB_GR_BACK_SEEIFTPOINT)GameTools.BytesToStruct(HuoDongFrame.instance.jifenxinxi, typeof(DB_GR_BACK_SEEIFTPOINT));
            UnityEngine.Debug.Log(">>>>>>>>>>>>>>>>aaa.dwPointNum : " + dB_GR_BACK_SEEIFTPOINT.dwPointNum);
            string infotextstring = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(dB_GR_BACK_SEEIFTPOINT.GiftName));
            UnityEngine.Debug.Log(">>>>>>>>>>>>>>>>infotextstring : " + infotextstring);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 247, 146, entityType, null, null);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 252, 146, entityType, HuoDongFrame.instance.jifenxinxi, null);
			return true;
		}
		// Id 147 sends the package to receiver 252 and id 148 sends null data. Both reuse their
		// own id as the sub-code, as 146 does.
		if (telegram.Msg == 147)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 147);
			SystemPackage spk8 = (SystemPackage)telegram._BehaObj;
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 252, 147, entityType, spk8, null);
			return true;
		}
		if (telegram.Msg == 148)
		{
			entityType.closeScreenLock();
            UnityEngine.Debug.Log("获得的子命令 ： " + 148);
			MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 252, 148, entityType, null, null);
			return true;
		}
        //更新精力
        if (telegram.Msg == 158)
        {
            // Id 158 decodes dwNowsmt and passes it as the third element of {6, 1, value}. Unlike
            // most branches it does not unlock the screen.
            SystemPackage recData = (SystemPackage)telegram._BehaObj;
            CMD_GR_NOWSMT nowsmt = (CMD_GR_NOWSMT)GameTools.BytesToStruct(recData.dataObj, typeof(CMD_GR_NOWSMT));
            Debug.LogWarning("更新精力!!!!!!!!!! " + nowsmt.dwNowsmt);
            entityType.UpdataViewUser(new int[]{6, 1, (int)nowsmt.dwNowsmt});
            return true;
        }
        //跟新军粮和武器
        if (telegram.Msg == 157)
        {
            SystemPackage recData = (SystemPackage)telegram._BehaObj;
            // Id 157 makes two updates in order: dwfooduse goes in slot {1, 1, x} and then dwmpuse
            // in {4, 1, x}. Each value is cast to int, and the screen lock is left as it is.
            CMD_GR_BeHit beHit = (CMD_GR_BeHit)GameTools.BytesToStruct(recData.dataObj, typeof(CMD_GR_BeHit));
            entityType.UpdataViewUser(new int[]{1, 1, (int)beHit.dwfooduse});
            entityType.UpdataViewUser(new int[]{4, 1, (int)beHit.dwmpuse});
            return true;
        }

        if (telegram.Msg == 156)
        {
            Debug.LogWarning("增加精力成功");
            // This passes a fixed {6, 0, 1}. Id 175 uses the same first two elements with 50,
            // matching its "gained 50" dialog text, while 158 uses a second element of 1 together
            // with the server's value.
            entityType.UpdataViewUser(new int[]{6, 0, 1});
            return true;
        }


        if (telegram.Msg == 155)
        {
            Debug.LogWarning("有队员未准备@@@@@@@@@@@@@@@@@@@@@@@@@@@@ ");
            entityType.closeScreenLock();
            // Uses dialog type 100, like the Chibi and cooldown messages, instead of the type 0
            // used by most failure texts.
            entityType.dialogue(100, "有队员未准备!");
            return true;
        }

        if (telegram.Msg == 153)
        {
            // Ids 153 and 154 do not use the entity. They dispatch with delay 0, sender -1,
            // receiver 618, a null entity and data -1, and differ only in the sub-code: 0 for 153
            // and 6 for 154.
            MessageDispatcher.Instance().DispatchMessage(0, -1, 618, 0, null, -1, null);
            return true;
        }

        if (telegram.Msg == 154)
        {
            MessageDispatcher.Instance().DispatchMessage(0, -1, 618, 6, null, -1, null);
            return true;
        }

        // From here on, several branches unlock the screen after dispatching rather than before.
        if (telegram.Msg == 133)
        {
            SystemPackage spk = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 237, 133, entityType, spk, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 130)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~接收小白返回数据（历史装备最大等级）~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk9 = (SystemPackage)telegram._BehaObj;
            CDM_GR_WPLV cDM_GR_WPLV = (CDM_GR_WPLV)GameTools.BytesToStruct(spk9.dataObj, typeof(CDM_GR_WPLV));
            int historyLevel = (int)cDM_GR_WPLV.history;
            Debug.Log(">>>>>>>>接收小白返回数据（开启的副本数量） : " + historyLevel);
            // The level is sent to receiver 232 as a boxed int with sub-code 0, not 130. Id 131
            // sends the package to the same receiver with sub-code 3, so 232 tells them apart by 0
            // versus 3.
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 232, 0, entityType, historyLevel, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 131)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~返回人物关卡的完成数量及星级~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk9 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 232, 3, entityType, spk9, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 145)
        {
            SystemPackage spk10 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 233, 145, entityType, spk10, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 129)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~返回申请队伍列表~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk11 = (SystemPackage)telegram._BehaObj;
            // Receiver 234 gets sub-code 5 here and sub-code 101 from id 127. Neither of these is
            // the incoming id.
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 234, 5, entityType, spk11, null);
            entityType.closeScreenLock();
            return true;
        }

        // Id 127 sends two messages: first receiver 234 gets sub-code 101 with no data, then 235
        // gets the package under the original id.
        if (telegram.Msg == 127)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~创建成功 / 加入成功~~~~~~~~~~~~~~~~~~~~~~");
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 234, 101, entityType, null, null);
            SystemPackage spk12 = (SystemPackage)telegram._BehaObj;
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~有人加入了队伍~~~~~~~~~~~~~~~~~~~~~~");
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 127, entityType, spk12, null);
            entityType.closeScreenLock();
            return true;
        }

        // Ids 105, 107, 119, 134 and 135 all go to receiver 235 with their own id as the sub-code.
        // Only 119 sends null data; the others send the package.
        if (telegram.Msg == 105)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~踢出成功~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk13 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 105, entityType, spk13, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 107)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~队员离开成功~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk14 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 107, entityType, spk14, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 119)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~队长解散队伍成功~~~~~~~~~~~~~~~~~~~~~~");
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 119, entityType, null, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 134)
        {
            SystemPackage spk15 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 134, entityType, spk15, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 135)
        {
            SystemPackage spk16 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 135, entityType, spk16, null);
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 100)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~战斗数据流~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk17 = (SystemPackage)telegram._BehaObj;
            // Adds each incoming byte array to FightFactoryMgr.dataBuffer, one entry per message.
            // Nothing in this handler removes entries, and no message is sent.
            FightFactoryMgr.dataBuffer.Add(spk17.dataObj);
            byte[] dataObj9 = spk17.dataObj;
            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>单人征战数据流Length : " + dataObj9.Length);
            return true;
        }

        if (telegram.Msg == 112)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~征战结束，显示单人结果战报~~~~~~~~~~~~~~~~~~~~~~");
            SystemPackage spk18 = (SystemPackage)telegram._BehaObj;
            Debug.Log("单人结果战报数据流Length : " + spk18.dataObj.Length);
            // The decoded SANDRESULT is stored in the static FightFactoryMgr.sandResult before any
            // result receiver is notified. According to the log text, a negative winner means the
            // left side and a positive one the right.
            FightFactoryMgr.sandResult = (SANDRESULT)GameTools.BytesToStruct(spk18.dataObj, typeof(SANDRESULT));
            Debug.Log("^^^^胜利一方负数为左正数为右 :^^^^ " + FightFactoryMgr.sandResult.winner);
            Debug.Log("获得声望 : " + FightFactoryMgr.sandResult.popularity);
            Debug.Log("获得物品 : " + FightFactoryMgr.sandResult.getthing);
            Debug.Log("获得能量 : " + FightFactoryMgr.sandResult.getenergy);
            Debug.Log("消耗hp : " + FightFactoryMgr.sandResult.hpuse);
            Debug.Log("消耗mp : " + FightFactoryMgr.sandResult.mpuse);
            Debug.Log("敌方消耗hp : " + FightFactoryMgr.sandResult.emyhpuse);
            Debug.Log("敌方消耗mp : " + FightFactoryMgr.sandResult.emympuse);
            // The static Zhengzhan.warType decides which result receiver is notified and which
            // sub-code receiver 239 gets. ChiBiTeam and GongCheng go to 15, and AttackUser to 16,
            // all with 239/14. Single goes to 236 and SeeGongLue to 243, both with 239/12 and
            // PublicBianLiang.fubenId. SeeZhanBao and Tiaozhan go to 237 with 239/13. Any other
            // type sends neither message.
            switch (Zhengzhan.warType)
            {
            case WarType.Email_See_ChiBiTeam:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 15, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 14, entityType, null, null);
                break;
            case WarType.Email_See_GongCheng:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 15, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 14, entityType, null, null);
                break;
            case WarType.AttackUser:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 16, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 14, entityType, null, null);
                break;
            case WarType.Single:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 236, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 12, entityType, PublicBianLiang.fubenId, null);
                break;
            case WarType.SeeGongLue:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 243, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 12, entityType, PublicBianLiang.fubenId, null);
                break;
            case WarType.SeeZhanBao:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 237, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 13, entityType, null, null);
                break;
            case WarType.Tiaozhan:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 237, 112, entityType, null, null);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 13, entityType, null, null);
                break;
            }
            entityType.closeScreenLock();
            // Receiver 2006 gets the package whatever the war type, and only after the screen has
            // been unlocked.
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 2006, 112, entityType, spk18, null);
            return true;
        }

        if (telegram.Msg == 132)
        {
            SystemPackage spk19 = (SystemPackage)telegram._BehaObj;
            // Unlike id 100, which appends to dataBuffer, this replaces FightFactoryMgr.moreBytes
            // with the new array, so only the latest multi-person report is kept.
            FightFactoryMgr.moreBytes = spk19.dataObj;
            Debug.Log("*****************************************************************");
            Debug.Log("***********************************************FightFactoryMgr.moreBytes : " + FightFactoryMgr.moreBytes.Length);
            Debug.Log("多人结果战报数据流Length : " + spk19.dataObj.Length);
            // Only SeeGongLue (to 236) and More (to 235) get a result receiver here. For every war
            // type, receiver 239 then gets sub-code 12 with fubenId, and 2006 gets null data.
            switch (Zhengzhan.warType)
            {
            case WarType.SeeGongLue:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 236, 132, entityType, null, null);
                break;
            case WarType.More:
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 235, 132, entityType, null, null);
                break;
            }
            entityType.closeScreenLock();
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 239, 12, entityType, PublicBianLiang.fubenId, null);
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 2006, 132, entityType, null, null);
            return true;
        }
        //teamfull
        if (telegram.Msg == 102)
        {
            // Ids 102, 104, 106, 108 and 113 only unlock the screen and show a fixed failure text.
            entityType.closeScreenLock();
            entityType.dialogue(0, "创建失败,改团队副本队伍总数已达到上限!");
            return true;
        }
        //PersonFull
        if (telegram.Msg == 104)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "加入失败,该副本队伍人数已满!");
            return true;
        }

        if (telegram.Msg == 106)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "踢出失败,您不是队长没有此权限!");
            return true;
        }
        //离开失败
        if (telegram.Msg == 108)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "离开失败,队长已开始进攻!");
            return true;
        }

        if (telegram.Msg == 113)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "关卡未开启!");
            return true;
        }
        //jingliTooLess
        if (telegram.Msg == 114)
        {
            entityType.closeScreenLock();
            // Moves the entity's state machine to ZhengZhan_payJingLi's shared instance before the
            // dialog opens. Id 137 does the same with ZhengZhan_payJJcount.
            entityType.GetFSM().ChangeState(ZhengZhan_payJingLi.Instance());
            entityType.dialogue(0, "您的精力不足,请稍等片刻再进攻!");
            return true;
        }
        //guanquanCaoldDown
        if (telegram.Msg == 115)
        {
            entityType.closeScreenLock();
            // When pvp_type is 1, only the dialog is shown. For any other value the payload must
            // be a SystemPackage, and it is sent on to receiver 244; if the payload is null,
            // reading its dataObj for the log throws NullReferenceException.
            if (BuildingLevelUp.pvp_type == 1)
            {
                entityType.dialogue(100, "征战冷却中!");
            }
            else
            {
                SystemPackage dataObj = (SystemPackage)telegram._BehaObj;
                entityType.dialogue(100, "征战冷却中!");
                Debug.LogWarning("征战冷却中，征战冷却中，征战冷却中，征战冷却中，征战冷却中" + dataObj.dataObj.Length);
                MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 244, 115, entityType, dataObj, null);
            }
            return true;
        }

        if (telegram.Msg == 152)
        {
            entityType.closeScreenLock();
            // Ids 152, 116, 117 and 118 show a fixed text only and change no state.
            entityType.dialogue(0, "竞技场挑战冷却中!");
            return true;
        }

        if (telegram.Msg == 116)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "今日关卡挑战次数已耗尽!");
            return true;
        }

        if (telegram.Msg == 117)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "该玩家处于攻击保护中,不能攻击!");
            return true;
        }
        //errorID
        if (telegram.Msg == 118)
        {
            entityType.closeScreenLock();
            entityType.dialogue(0, "加入失败,请重试");
            return true;
        }

        if (telegram.Msg == 137)
        {
            entityType.GetFSM().ChangeState(ZhengZhan_payJJcount.Instance());
            entityType.closeScreenLock();
            entityType.dialogue(0, "今日竞技场挑战次数已耗尽!");
            return true;
        }

        if (telegram.Msg == 138)
        {
            entityType.closeScreenLock();
            SystemPackage spk20 = (SystemPackage)telegram._BehaObj;
            MessageDispatcher.Instance().DispatchMessage(0.0001f, entityType.ID(), 243, 138, entityType, spk20, null);
            return true;
        }

        if (telegram.Msg == 125)
        {
            SystemPackage spk21 = (SystemPackage)telegram._BehaObj;
            CMD_GR_ChibiTime cmd_gr_ChibiTime = (CMD_GR_ChibiTime)GameTools.BytesToStruct(spk21.dataObj, typeof(CMD_GR_ChibiTime));
            // The decoded struct is stored on the entity first, so it is kept even when neither
            // switch below does anything. The cbOwner switch only logs, and values other than 0 to
            // 3 log nothing.
            entityType.cmd_gr_ChibiTime = cmd_gr_ChibiTime;
            switch (cmd_gr_ChibiTime.cbOwner)
            {
            case 0:
                Debug.Log("归属 :无人占领");
                break;
            case 1:
                Debug.Log("归属 :魏国");
                break;
            case 2:
                Debug.Log("归属 :蜀国");
                break;
            case 3:
                Debug.Log("归属 :吴国");
                break;
            }
            Debug.Log("时间 : " + cmd_gr_ChibiTime.dwTimeCount);
            switch (entityType.delegateType)
            {
            // For delegateType 0, _BringIn is replaced with a new dictionary on every message, so
            // the Add with key 0 never meets an existing key. The item view is then refreshed with
            // message 7 and {70} before ViewNavigation runs with message 0. delegateType 1
            // refreshes only with message 6, and any other value does neither.
            case 0:
                entityType.BringInPkg = new int[]
                {
                    70
                };
                entityType._BringIn = new Dictionary<int, int[]>();
                entityType._BringIn.Add(0, entityType.BringInPkg);
                entityType.UpdataViewItem((NAVIGATION_MESSAGE)7, new int[]{70});
                entityType.ViewNavigation((NAVIGATION_MESSAGE)0, entityType._BringIn);
                break;
            case 1:
                entityType.UpdataViewItem ((NAVIGATION_MESSAGE)6, new int[]
                    {
                        70
                    });
                break;
            }
            entityType.closeScreenLock();
            return true;
        }
        //等级官邸不足
        if (telegram.Msg == 122)
        {
            // Ids 122, 123, 124 and 126 set IsJoinSucess: it is true only for 124 and false for
            // the other three. Ids 124 and 126 also refresh item view 7 with {70}.
            entityType.dialogue(100, "您的等级官邸不足无法加入赤壁团战!");
            entityType.IsJoinSucess = false;
            Debug.Log("挑战赤壁等级不足");
            entityType.closeScreenLock();
            return true;
        }
        //参战人数已满
        if (telegram.Msg == 123)
        {
            entityType.dialogue(100, "本次赤壁团战参战人数已满!");
            entityType.IsJoinSucess = false;
            entityType.closeScreenLock();
            return true;
        }
        //加入成功
        if (telegram.Msg == 124)
        {
            entityType.dialogue(100, "加入赤壁团战成功!");
            entityType.IsJoinSucess = true;
            entityType.UpdataViewItem((NAVIGATION_MESSAGE)7, new int[]{70});
            entityType.closeScreenLock();
            return true;
        }
        //离开成功
        if (telegram.Msg == 126)
        {
            entityType.dialogue(100, "离开赤壁团战成功!");
            entityType.IsJoinSucess = false;
            entityType.UpdataViewItem((NAVIGATION_MESSAGE)7, new int[]{70});
            entityType.closeScreenLock();
            return true;
        }
        //加入失败,已经有队了
        if (telegram.Msg == 140)
        {
            // Ids 140, 142 and 143 show a dialog and unlock the screen but leave IsJoinSucess as
            // it was.
            entityType.dialogue(100, "您已经处于赤壁团战的队伍中!");
            entityType.closeScreenLock();
            return true;
        }
        //同阵营不可打
        if (telegram.Msg == 142)
        {
            entityType.dialogue(100, "您不能攻击和您处于同一阵营的玩家!");
            entityType.closeScreenLock();
            return true;
        }

        if(telegram.Msg == 143)
        {
            entityType.dialogue(100, "不能挑战等级过低的玩家!");
            entityType.closeScreenLock();
            return true;
        }

        if (telegram.Msg == 175)
        {
            // Id 175 first passes {6, 0, 50} and then {2, 1, CleanCd.getNum(16)}. After the dialog
            // it opens BUY_RESULT with {55} under key 0, in a freshly created _BringIn.
            entityType.UpdataViewUser(new int[]{6, 0, 50});
            entityType.UpdataViewUser(new int[]{2, 1 ,CleanCd.getNum(16)});
            entityType.dialogue(100, "购买成功,获得精力50");
            entityType.BringInPkg = new int[]
            {
                55
            };
            entityType._BringIn = new Dictionary<int, int[]>();
            entityType._BringIn.Add(0, entityType.BringInPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.BUY_RESULT, entityType._BringIn);
            entityType.closeScreenLock();
            return true;
        }
        //竞技场次数购买成功获取
        if (telegram.Msg == 176)
        {
            entityType.dialogue(100, "购买竞技场次数,获得次数10");
            // Same pattern as 175, but it uses CleanCd.getNum(18) and makes no {6, …} update. It
            // also tells receiver 237 about sub-code 177 with a null entity and a delay of
            // 0.00001f, smaller than the 0.0001f used elsewhere in this method.
            entityType.UpdataViewUser(new int[]{2, 1, CleanCd.getNum(18)});
            MessageDispatcher.Instance().DispatchMessage(0.00001f, entityType.ID(), 237, 177, null, null, null);
            entityType.BringInPkg = new int[]
            {
                55
            };
            entityType._BringIn = new Dictionary<int, int[]>();
            entityType._BringIn.Add(0, entityType.BringInPkg);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.BUY_RESULT, entityType._BringIn);
            entityType.closeScreenLock();
            return true;
        }
        // Any id not matched above, for example 150 or 161, is handled by the base State, and its
        // result is returned unchanged.
        return base.OnMessage(entityType, telegram);
	}
}
