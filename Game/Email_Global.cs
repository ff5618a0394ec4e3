/*
 * Acts as the global state for the Email entity's state machine, turning server telegrams into
 * cache updates and view changes. OnMessage compares telegram.Msg against each known message id in
 * turn. The first match does its work, usually ends with closeScreenLock, and returns true; any
 * other id falls through to the base State. List entries collect in emailCache one telegram at a
 * time until the finish message shows the inbox. A detail telegram stores the mail and builds the
 * _BringIn and _DissMiss maps that the battle-report message later reuses, and the
 * operation-success message applies the state held in cmd_gr_emailstate to matching cached
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class Email_Global : State<Email> {
    
    private static Email_Global m_instance;
    
    public Email_Global() {
    }
    
    /// <summary>
    /// Creates one shared instance on the first call and returns it afterwards. The class keeps no
    /// per-entity fields, so the same object serves any Email passed in.
    /// </summary>
    public static Email_Global Instance() {
        if ((m_instance == null)) {
            m_instance = new Email_Global();
        }
        return m_instance;
    }
    
    /// <summary>
    /// Enter, Execute and Exit add nothing of their own and pass straight to the base State.
    /// </summary>
    public override void Enter(Email entityType) {
        base.Enter(entityType);
    }
    
    public override void Execute(Email entityType) {
        base.Execute(entityType);
    }
    
    public override void Exit(Email entityType) {
        base.Exit(entityType);
    }
    
    /// <summary>
    /// Returns true for each message id it tests, even when an inner switch matches no case, so the
    /// base handler only sees ids not tested here.
    /// </summary>
    public override bool OnMessage(Email entityType, Telegram telegram) {
        // 战报邮件返回
        if ((telegram.Msg == 112)) {
            // Both war types dismiss with _DissMiss before bringing in with _BringIn. These are
            // the maps last assigned on the entity, such as by the TM_EMAIL_INFODATA branch below.
            // Any other war type changes nothing, but the message still counts as handled.
            switch(Zhengzhan.warType) {
                    case Zhengzhan.WarType.Email_See_ChiBiTeam: {
                        entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_BACK_VIEW, entityType._DissMiss);
                        entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_INTER_VIEW, entityType._BringIn);
                    }
                    break;
                    case Zhengzhan.WarType.Email_See_GongCheng: {
                        entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_BACK_VIEW, entityType._DissMiss);
                        entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_INTER_VIEW, entityType._BringIn);
                    }
                    break;
            }
            return true;
        }
        // 发送成功
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_SENDEMAIL_SUCCESS)))) {
            entityType.dialogue(100, "邮件发送成功!");
            // SendEmailType picks the follow-up. Types 0 and 1 pass the same value to
            // FaSongCanelNavigation and refresh the guide with 37 or 38, and 2 refreshes the
            // question view with 71. Any other value only gets the dialogue and the unlock.
            switch(entityType.SendEmailType) {
                case 0: {
                    entityType.FaSongCanelNavigation(0);
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                37});
                }
                break;
                case 1: {
                    entityType.FaSongCanelNavigation(1);
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                38});
                }
                break;
                case 2: {
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.QUETION_MESSAGE, new int[] {
                                71});
                }
                break;
            }
            // 发送成功 关掉层
            entityType.closeScreenLock();
            return true;
        }
        // 发送失败
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_SENDEMAIL_FAIL)))) {
            entityType.dialogue(100, "邮件发送失败,请重新尝试!");
            // Unlike the success branch, type 2 has no case here, so a failed send of that type
            // only shows the dialogue and unlocks the screen.
            switch(entityType.SendEmailType) {
                case 0: {
                    entityType.FaSongCanelNavigation(0);
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                37});
                }
                break;
                case 1: {
                    entityType.FaSongCanelNavigation(1);
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                38});
                }
                break;

            }

            // 发送失败 关掉层
            entityType.closeScreenLock();
            return true;
        }
        // 邮件列表信息
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_EMAIL_LIST)))) {
            // Each list telegram carries one entry, decoded from the package bytes and appended to
            // emailCache with no duplicate check, so the same id arriving twice is stored twice.
            // Nothing in this handler clears the cache.
            SystemPackage spk = ((SystemPackage)(telegram._BehaObj));
            CMD_GR_EmailListInfo clientInfo = ((CMD_GR_EmailListInfo)(GameTools.BytesToStruct(spk.dataObj, typeof(CMD_GR_EmailListInfo))));
            entityType.emailCache.Add(clientInfo);
            Debug.Log(("Id      " + clientInfo.dwEmailID));
            Debug.Log(("列表标识 " + clientInfo.cbListType));
            Debug.Log(("状态     " + clientInfo.cbState));
            // The byte-array text fields are decoded as UTF-16 before CstringZero is applied, for
            // logging only.
            Debug.Log(("时间     " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(clientInfo.szSendTime))));
            Debug.Log(("内容     " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(clientInfo.szTitle))));
            return true;
        }
        // 邮件列表完成
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_EMAIL_FINISH)))) {
            // Sent after the list entries: refreshes the guide, selects the inbox page, swaps
            // panels, and releases the screen lock, which the list-entry branch leaves in place.
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                        35});
            entityType.ViewInitRadio(NAVIGATION_MESSAGE.PAGE_MESSAGE, PANEL_MGR_TYPE.EMAIL_SHOUJIANXIANG);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_BACK_PANEL, entityType._DissMiss);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_INTER_PANEL, entityType._BringIn);
            entityType.closeScreenLock();
            Debug.Log("列表完成 ");
            return true;
        }
        // 邮件详细内容
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_EMAIL_INFODATA)))) {
            SystemPackage spk = ((SystemPackage)(telegram._BehaObj));
            Debug.Log(("spk " + spk.dataObj.Length));
            CMD_GR_EmailInfoData cmd_gr_EmailInfoData = ((CMD_GR_EmailInfoData)(GameTools.BytesToStruct(spk.dataObj, typeof(CMD_GR_EmailInfoData))));
            // isAdd ends true when the incoming id matches any entry already in
            // enailDeleteDataList. Only mails with no such match are appended to emailDataList,
            // and either way the mail becomes the current cmd_gr_EmailInfoData.
            bool isAdd = false;
            for (int i = 0; (i < entityType.enailDeleteDataList.Count); i++) {
                CMD_GR_EmailInfoData emailCmd = ((CMD_GR_EmailInfoData)(entityType.enailDeleteDataList[i]));
                if ((((int)(emailCmd.dwEmailID)) == ((long)(cmd_gr_EmailInfoData.dwEmailID)))) {
                    isAdd = true;
                    entityType.enailDeleteDataList.RemoveAt(i);
                    entityType.enailDeleteDataList.Insert(i, emailCmd);
                    Debug.Log(("   cmd_gr_EmailInfoDatacmd_gr_EmailInfoDatacmd_gr_EmailInfoData     " + (cmd_gr_EmailInfoData.dwEmailID + (" " + cmd_gr_EmailInfoData.szPlayerName))));
                }
            }
            if ((!(isAdd))) {
                entityType.emailDataList.Add(cmd_gr_EmailInfoData);
            }
            entityType.cmd_gr_EmailInfoData = cmd_gr_EmailInfoData;
            Debug.Log(("邮件标识\t\t" + cmd_gr_EmailInfoData.dwEmailID));
            Debug.Log(("发送用户    \t" + cmd_gr_EmailInfoData.dwSendID));
            Debug.Log(("角色名\t\t" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szPlayerName))));
            Debug.Log(("邮件类型\t\t" + cmd_gr_EmailInfoData.cbType));
            Debug.Log(("邮件状态\t\t" + cmd_gr_EmailInfoData.cbState));
            Debug.Log(("接收人类型\t\t" + cmd_gr_EmailInfoData.bRevcType));
            Debug.Log(("邮件链标记说明\t" + cmd_gr_EmailInfoData.dwLinkFlag));
            Debug.Log(("邮件内容\t\t" + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(cmd_gr_EmailInfoData.szContent))));
            Debug.Log(("GM处理状态\t" + cmd_gr_EmailInfoData.cbStatus));
            Debug.Log(("战报ID\t\t" + cmd_gr_EmailInfoData.dwBattleId));
            Debug.Log(("战报的类型\t\t" + cmd_gr_EmailInfoData.zbType));
            // Rebuilds both navigation maps under key 0, bringing in 36 and dismissing 37 and 38.
            // The maps stay on the entity, which is how the battle-report branch above can reuse
            // them.
            entityType.BringInPkg = new int[] {
                    36};
            entityType.DissMissPkg = new int[] {
                    37,
                    38};
            entityType._BringIn = new Dictionary<int, int[]>();
            entityType._BringIn.Add(0, entityType.BringInPkg);
            entityType._DissMiss = new Dictionary<int, int[]>();
            entityType._DissMiss.Add(0, entityType.DissMissPkg);
            // Dismissal runs before bring-in, the same order used in every branch here that swaps
            // views.
            entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_BACK_VIEW, entityType._DissMiss);
            entityType.ViewNavigation(NAVIGATION_MESSAGE.TO_INTER_VIEW, entityType._BringIn);
            entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                        36});
            entityType.closeScreenLock();
            return true;
        }
        // 成功的操作
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_EMAIL_OPERATER_SUCCESS)))) {
            // The switch reads cmd_gr_emailstate.cbState, the state requested when the operation
            // was sent, because the success telegram's payload is not read.
            switch(entityType.cmd_gr_emailstate.cbState) {
                case ((int)(EMAIL_STATE.YESREAD)): {
                    // Every cache entry with the same id is marked read and written back at index
                    // i, and the request's own state is set to read too. The guide then refreshes
                    // with 41 even when no entry matched.
                    for (int i = 0; (i < entityType.emailCache.Count); i++) {
                        CMD_GR_EmailListInfo client = ((CMD_GR_EmailListInfo)(entityType.emailCache[i]));
                        if ((client.dwEmailID == entityType.cmd_gr_emailstate.dwEmailID)) {
                            client.cbState = ((byte)(EMAIL_STATE.YESREAD));
                            entityType.cmd_gr_emailstate.cbState = ((byte)(EMAIL_STATE.YESREAD));
                            entityType.emailCache[i] = client;
                        }
                    }
                    entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                41});
                }
                break;
                case ((int)(EMAIL_STATE.DELE)): {
                    // Deletion only refreshes the guide, with 39 for one mail and 40 for all.
                    // emailCache is left unchanged by this branch.
                    switch(entityType._EmailDeleteType) {
                        case EMAIL_DELETE_TYPE.ONE: {
                            entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                        39});
                        }
                        break;
                        case EMAIL_DELETE_TYPE.ALL: {
                            entityType.UpdataViewItem(NAVIGATION_MESSAGE.GUIDE_MESSAGE, new int[] {
                                        40});
                        }
                        break;
                    }
                }
                break;
                // A saved mail is marked saved in the list cache too, so the saved tab lists it.
                case ((int)(EMAIL_STATE.LOCK)): {
                    for (int i = 0; (i < entityType.emailCache.Count); i++) {
                        CMD_GR_EmailListInfo saved = ((CMD_GR_EmailListInfo)(entityType.emailCache[i]));
                        if ((saved.dwEmailID == entityType.cmd_gr_emailstate.dwEmailID)) {
                            saved.cbState = ((byte)(EMAIL_STATE.LOCK));
                            entityType.emailCache[i] = saved;
                        }
                    }
                }
                break;
                case ((int)(EMAIL_STATE.NO_READ)): {
                    // Mirrors the read case in reverse: matching entries go back to unread, but no
                    // guide refresh follows.
                    for (int i = 0; (i < entityType.emailCache.Count); i++) {
                        CMD_GR_EmailListInfo server = ((CMD_GR_EmailListInfo)(entityType.emailCache[i]));
                        if ((server.dwEmailID == entityType.cmd_gr_emailstate.dwEmailID)) {
                            server.cbState = ((byte)(EMAIL_STATE.NO_READ));
                            entityType.cmd_gr_emailstate.cbState = ((byte)(EMAIL_STATE.NO_READ));
                            entityType.emailCache[i] = server;
                            Debug.Log(("EMAIL_STATE.YESREAD " + (server.dwEmailID + (" " + ((CMD_GR_EmailListInfo)(entityType.emailCache[i])).cbState))));
                        }
                    }
                }
                break;
            }
            // The lock is released whatever state was applied, including states with no case
            // above.
            entityType.closeScreenLock();
            Debug.Log("邮件操作成功");
            return true;
        }
        // 新邮件提示
        if ((telegram.Msg == ((int)(TEMPLETGRAM_MESSAGE.TM_NEW_EMAIL_HINT)))) {
            // A new-mail hint shows a dialogue and switches the entity's current state to
            // Email_Anim.
            entityType.dialogue(100, "您有新邮件请注意查收!");
            entityType.GetFSM().ChangeState(Email_Anim.Instance());
            Debug.Log("新邮件提示");
            entityType.closeScreenLock();
            return true;
        }
        // Unhandled ids go to the base State, whose result becomes this method's result.
        return base.OnMessage(entityType, telegram);
    }
}
