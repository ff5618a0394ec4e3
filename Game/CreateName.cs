/*
 * Runs the character-creation screen and the city chat panel as one state-machine entity. An
 * occupation button sets occid and starts ReadOcc, which loads the description and three talents
 * from local SQLite tables. The create button checks the name, opens the screen lock and sends
 * subcommand 11. CreateNameUpdateUser shows the portrait, closes the lock and types out the intro
 * lines one character at a time. Chat tabs put their id in cbSendCountry and the send mode in
 * _SendMessage.Data; CmdToServer packs the message, and ViewUpdateTalkSave rebuilds the list from
 * _talkData through one filter method per tab.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class CreateName : BaseGameEntity
{
    public string[] FieldText;

    /// <summary>
    /// Intro lines that InitTextEffect plays one per call, in array order; the call after the
    /// fourth line swaps the intro panel for the skip prompt.
    /// </summary>
    public static string[] infoStr = new string[] { "欢迎来到您的专属城池!让小女来为您介绍下游戏的基本操作吧!",
                                                    "小女名叫抚菊,是专程从洛阳赶来伺候您的!虽然路上遇到了很多土豪想要霸占我,",
                                                    "但人家还是一心一意想追随英雄您呢!小女生是您的菊,死也是您的菊!",
                                                    "好可恶啊,土豪闯进城里来了,跟我去一个隐秘的私处吧!"
    };

    public SimpleSprite _TouXiangActorSprite;
    /// <summary>
    /// Static, so all instances share it; Start replaces it with a new list, and SelectTalkUser
    /// appends each chosen whisper target to it, duplicates included.
    /// </summary>
    public static ArrayList _seflfTalkSaveList;  

    /*******UIPanelManager Panel*****/
    public UIPanelManager _leftMgr;
    public UIPanel _leftPanel;
    public SpriteText _infoText;
    public UIButton _leftButton;

    public UIPanelManager _SkipNewUserTaskMgr;
    public UIPanel SkipNewUserTaskPnael;
    public SpriteText _Text;
    public UIButton _enterBtn;
    public UIButton _cancelBtn;
    public SimpleSprite _BgSprite;
    public SimpleSprite _BgLookUserSptite;

    /// <summary>
    /// Start sets this to 1 and every occupation button stores its 1-based index here, so in the
    /// shown code it stays at 1 or above.
    /// </summary>
    public int occid; /*角色类型ID*/

    #region//聊天消息
    /// <summary>
    /// Start clears it and SelectTalkUser sets or clears it; sendMessageDelegate refuses a whisper
    /// send while it is false.
    /// </summary>
    public bool IsWisperSend; //是否是密语发送
    /// <summary>
    /// Chat header of the chosen whisper target; CmdToServer(201) copies its sender id, name,
    /// country, city and position into the whisper's target fields.
    /// </summary>
    public  CMD_GR_UserChat _WisperUser; //密语发送对象

    public CMD_GR_Wisper _cmd_gr_wisper;//聊天结构体

    public UIBtnChangePanel _Exchequer;
    public UIBtnChangePanel _Residence;
    public UIBtnChangePanel _Trials;

    public UpdataUserSpriteMuls _UpdataUserSpriteMuls;

    public UIButton _talkRadio;
    /// <summary>
    /// Chat rows as talkItem objects; ViewUpdateTalkSave reads them from the last element
    /// backwards, so the row appended most recently is listed first.
    /// </summary>
    public ArrayList _talkData;
    public ArrayList _tempDeleteData;

    public UIRadioBtn _AllMessage;
    public UIRadioBtn _ShiJieMessage;
    public UIRadioBtn _GuoJiaMessage;
    public UIRadioBtn _DiQuMessage;
    public UIRadioBtn _LianMengMessage;
    public UIRadioBtn _SiLiaoMessage;
    public UIButton _SendMessage;
    public UIButton _FaceItem;

    public UIScrollList _talkList;
    public GameObject _talkItem;
    public UITextField _talkField;
    public SpriteText _messageText;

    /// <summary>
    /// Channel byte sent with subcommand 200. Tabs 0 to 4 set it to their own id, and picking the
    /// whisper tab leaves it unchanged.
    /// </summary>
    public int talkUserType;
    /// <summary>
    /// Despite the name, this holds the id (0 to 5) of the selected chat tab, and
    /// ViewUpdateTalkSave switches on it to pick a filter.
    /// </summary>
    public int cbSendCountry;

    public CMD_GR_Country cmd_gr_Country;
    public int countryId;
    /// <summary>
    /// Cleared by CmdToServer right after the country request (subcommand 13, carrying countryId)
    /// is dispatched.
    /// </summary>
    public bool isSelectCountry;                    //是否请求了更换国家
    #endregion 

    /// <summary>
    /// Created in Start. Update ticks it every frame, HandleMessage forwards telegrams to it, and
    /// GetFSM exposes it to the state classes.
    /// </summary>
    private StateMachine<CreateName> m_pStateMachine;

    public UIButton[] _Buttons;
    public UIButton _CreateAcror;       

    public SpriteText _NameText;
    public SpriteText _occSprite;

    public UIScrollList _TanltScrollist;

    public string stAccount;
    public CMD_GR_UserChat cmd_gr_UserChat;
    public string chatMessage;
    public CMD_GR_UserNames cmd_gr_username;

    public void ShowPrimButton()
    {
        // Shows the three city buttons; CreateNameUpdateUser calls this once the created character
        // is shown.
        _Exchequer.Hide(false);
        _Residence.Hide(false);
        _Trials.Hide(false);
    }

    private void Start()
    {       
        
        // The lists and chat structs are built before any delegate is hooked, so a click can never
        // reach a null list or struct.
        _seflfTalkSaveList = new ArrayList();
        IsWisperSend = false;
        _tempDeleteData = new ArrayList();
        _talkData = new ArrayList();

        cmd_gr_UserChat = new CMD_GR_UserChat();
        _cmd_gr_wisper = new CMD_GR_Wisper();    
        _WisperUser = new CMD_GR_UserChat();    

        // The entity id also serves as the main command id of every package CmdToServer builds,
        // through ID().
        SetID(12);
        m_pStateMachine = new StateMachine<CreateName>(this);
        // The global and current states are both set before the entity is registered and before
        // Update first ticks the machine.
        m_pStateMachine.SetGlobalStateState(CreateName_Global.Instance());
        m_pStateMachine.SetCurrentState(CreateName_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);

        initDelegate();

        _CreateAcror.SetValueChangedDelegate(createObject);
        // Defaults to the first occupation, so the name can be submitted without picking one.
        occid = 1;

        initTalkDelegate();

        talkUserType = 0;

        // Each 0.2 s tick starts a 0.2 s relative rotation about the z axis, so consecutive ticks
        // join into a steady spin of the two background sprites.
        InvokeRepeating("doRotation",0.2f, 0.2f);
    }

    public void doRotation()
    {
        // Each sprite is checked for null, so the repeating call goes on even if one of them is
        // unassigned or destroyed.
        if (_BgSprite != null)
        {
            AnimateRotation.Do(_BgSprite.gameObject, EZAnimation.ANIM_MODE.By, Vector3.forward, EZAnimation.linear, 0.2f);
        }
        if (_BgLookUserSptite!=null)
        {
            AnimateRotation.Do(_BgLookUserSptite.gameObject, EZAnimation.ANIM_MODE.By, Vector3.forward, EZAnimation.linear, 0.2f);
        }      
    }

    public void taskRadioDelegate(IUIObject obj)
    {
        UIButton btn = (UIButton)obj;

        UpdataeGameAudio((AudioInfo.MUSIC)AudioInfo.SoundMusic.Hit_the_BG_1);

        // The navigation dictionaries must be rebuilt before ViewNavigation reads them. The open
        // call gets _DissMiss and the close call gets _BringIn.
        initTalkNavigationArray();

        // The same value 0x34 fills BringInPkg in initTalkNavigationArray, so the item update and
        // the brought-in view refer to the same entry.
        UpdataViewItem(NAVIGATION_MESSAGE.GET_CHAT_INFO_MESSAGE, new int[] { 0x34 });
        ViewNavigation(NAVIGATION_MESSAGE.VIEW_OPEN, _DissMiss);
        ViewNavigation(NAVIGATION_MESSAGE.VIEW_CLOSE, _BringIn);
        GameTools.DoAnimation(btn.gameObject, 1f, 0f);
    }

    public void initTalkDelegate()
    {
        // Each tab stores its id in Data: 0 to 4 are channel tabs and 5 is the whisper tab;
        // taslkMsgTypeDelegate reads the id back from Data.
        _AllMessage.SetValueChangedDelegate(taslkMsgTypeDelegate);
        _AllMessage.Data = 0;

        _ShiJieMessage.SetValueChangedDelegate(taslkMsgTypeDelegate);
        _ShiJieMessage.Data = 1;

        _GuoJiaMessage.SetValueChangedDelegate(taslkMsgTypeDelegate);
        _GuoJiaMessage.Data = 2;

        _DiQuMessage.SetValueChangedDelegate(taslkMsgTypeDelegate);
        _DiQuMessage.Data = 3;

        _LianMengMessage.SetValueChangedDelegate(taslkMsgTypeDelegate);
        _LianMengMessage.Data = 4;

        _SiLiaoMessage.SetValueChangedDelegate(taslkMsgTypeDelegate);
        _SiLiaoMessage.Data = 5;

        _FaceItem.SetValueChangedDelegate(talkFaceDelegate);

        _SendMessage.SetValueChangedDelegate(sendMessageDelegate);

        // Both buttons dismiss the skip prompt and the intro panel; they differ only in the value
        // (1 or 5) dispatched with message 618.
        _enterBtn.SetValueChangedDelegate(closeNewUserTask);
        _cancelBtn.SetValueChangedDelegate(openNewUserTask);
    }

    public void openNewUserTask(IUIObject obj)
    {
        // Sent at once (delay 0) with sender -1, so no entity of this class appears as the sender.
        MessageDispatcher.Instance().DispatchMessage(0.0f, -1, 618, 5, null, -1, null);
        _SkipNewUserTaskMgr.Dismiss();
        _leftMgr.Dismiss();
    }

    public void closeNewUserTask(IUIObject obj)
    {
        MessageDispatcher.Instance().DispatchMessage(0.0f, -1, 618, 1, null, -1, null);
        _SkipNewUserTaskMgr.Dismiss();
        _leftMgr.Dismiss();
    }

    public void sendMessageDelegate(IUIObject obj)
    {     
        // Data on the send button picks the mode: 0 sends channel chat (subcommand 200), 1 sends a
        // whisper (201). taslkMsgTypeDelegate and SelectTalkUser set it.
        UIButton btn = (UIButton)obj;
        int type = (int)btn.Data;
        UpdataeGameAudio((AudioInfo.MUSIC)AudioInfo.SoundMusic.Hit_the_BG_1);
        string splitText = splitTalk._instance.SplictTalk(_messageText.Text);
        // Cleared first so an early return never leaves the previous message to be sent by a later
        // call.
        chatMessage =string.Empty;
        
        // The text is checked after SplictTalk has processed it, so text that SplictTalk turns
        // into an empty string is refused the same way as an empty field.
        if (splitText.Equals(string.Empty))
        {
            dialogue(100, "聊天信息不能为空!");         
            return;
        }
        switch (type)
        {
            case 0:
                int userId = (int)GameDatas.tServerUserData.c_gr_l.dwUserID;  
                // CmdToServer(200) writes the color and sender id again before packing, so only
                // its values go out.
                cmd_gr_UserChat.crFontColor = 0x7b; 
                cmd_gr_UserChat.dwSendUserID = (uint)userId;            
                chatMessage = splitText;
                CmdToServer(200);
                break;
            case 1:
                // IsWisperSend stays false if the player last clicked their own name, even when
                // Data is 1, so that case also lands on this prompt.
                if (!IsWisperSend)
                {
                    dialogue(100, "请选择一个私聊的用户!");
                    return;
                }
                Debug.LogWarning("发送私聊信息");
                chatMessage = splitText;             
                CmdToServer(201);
                // After one whisper, the button goes back to channel mode; the next whisper needs
                // the whisper tab or another name click.
                _SendMessage.Data = 0;
                break;         
        }
        
    }

    public void talkFaceDelegate(IUIObject obj)
    {
        UpdataeGameAudio((AudioInfo.MUSIC)AudioInfo.SoundMusic.Hit_the_BG_1);
    }

    public void taslkMsgTypeDelegate(IUIObject obj)
    {
        UIRadioBtn btn = (UIRadioBtn)obj;
        // Radio groups also report the button that was switched off; only the button now selected
        // goes on.
        if (btn.Value)
        {
            GameTools.DoAnimation(btn.gameObject, 1f, 0f);
            UpdataeGameAudio((AudioInfo.MUSIC)AudioInfo.SoundMusic.Hit_the_BG_1);
            cbSendCountry = (int)btn.Data;
            switch ((int)btn.Data)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    // The tab's id is also the channel that channel chat is sent on.
                    talkUserType = (int)btn.Data;
                    _SendMessage.Data = 0;
                    break;
                // The whisper tab only switches the send button to whisper mode; talkUserType
                // keeps the last channel tab's id.
                case 5:
                    _SendMessage.Data = 1;
                    break;
            }           
            UpdataViewItem(NAVIGATION_MESSAGE.UPDATE_TALK_MSG, new int[] { 0x34 });
        }    
    }

    public void ViewUpdateTalk()
    {
        // Selects the all-messages tab before rebuilding; the rebuild itself still follows
        // whatever cbSendCountry holds.
        _AllMessage.Value = true;  
        ViewUpdateTalkSave();
    }

    public void ViewUpdateTalkSave()
    {
        _messageText.Text = string.Empty;        
        // The list is cleared and rebuilt from _talkData on every call, so rows never pile up
        // across calls.
        _talkList.ClearList(true);
        Debug.LogWarning("更新聊天信息");
        
        for (int i = 0; i < _talkData.Count; i++)
        {    
            // Reverse index: with 3 rows, i = 0, 1, 2 reads elements 2, 1, 0.
            talkItem tempTalkItem = (talkItem)_talkData[(_talkData.Count-1) - i];
            GameObject talkObj = null;
            UIListItemContainer talkContainer = null;
            talkListItem tempListItem = null;
            Debug.Log(" cbSendCountry " + cbSendCountry);

            // For tabs 0 to 4, each non-whisper row is instantiated and handed to that tab's
            // filter, which adds or destroys it. On tab 5, no non-whisper row is built at all.
            switch (cbSendCountry)
            {   
                case 0:
                    if (!tempTalkItem.IsWisper)
                    {
                        talkObj = (GameObject)GameObject.Instantiate(_talkItem);
                        talkContainer = talkObj.GetComponent<UIListItemContainer>();
                        tempListItem = talkContainer.GetComponentInChildren<talkListItem>();
                        tempListItem._messgaeText.Text = tempTalkItem.MessageData;
                        Debug.LogWarning("聊天频道@@@@ " + tempTalkItem.cmd_gr_userchat.cbSendChannel + " " + cbSendCountry);                        
                        tempListItem._userButton.SetValueChangedDelegate(SelectTalkUser);
                        tempListItem._userButton.Data = tempTalkItem;
                        // The filter runs before the name text is set. The row object is still
                        // valid here, because a row the filter destroys is only removed at the end
                        // of the frame.
                        AllMessage(tempTalkItem, talkObj, tempListItem);                        
                        Debug.LogWarning("角色名称@@@ " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName)));
                        tempListItem._userText.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName));
                    }                   
                    break;
                case 1:
                    if (!tempTalkItem.IsWisper)
                    {
                        talkObj = (GameObject)GameObject.Instantiate(_talkItem);
                        talkContainer = talkObj.GetComponent<UIListItemContainer>();
                        tempListItem = talkContainer.GetComponentInChildren<talkListItem>();
                        tempListItem._messgaeText.Text = tempTalkItem.MessageData;
                        Debug.LogWarning("聊天频道@@@@ " + tempTalkItem.cmd_gr_userchat.cbSendChannel + " " + cbSendCountry);                     
                        tempListItem._userButton.SetValueChangedDelegate(SelectTalkUser);
                        tempListItem._userButton.Data = tempTalkItem;
                        ShiJieMessage(tempTalkItem, talkObj, tempListItem);                       
                        Debug.LogWarning("角色名称@@@ " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName)));
                        tempListItem._userText.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName));
                    }
                    break;
                case 2:
                    if (!tempTalkItem.IsWisper)
                    {
                        talkObj = (GameObject)GameObject.Instantiate(_talkItem);
                        talkContainer = talkObj.GetComponent<UIListItemContainer>();
                        tempListItem = talkContainer.GetComponentInChildren<talkListItem>();
                        tempListItem._messgaeText.Text = tempTalkItem.MessageData;
                        Debug.LogWarning("聊天频道@@@@ " + tempTalkItem.cmd_gr_userchat.cbSendChannel + " " + cbSendCountry);
                        tempListItem._userButton.SetValueChangedDelegate(SelectTalkUser);
                        tempListItem._userButton.Data = tempTalkItem;
                        GuoJiaMessage(tempTalkItem, talkObj, tempListItem);                       
                        Debug.LogWarning("角色名称@@@ " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName)));
                        tempListItem._userText.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName));
                    }
                    break;
                case 3:
                    Debug.LogWarning("_DiQuMessage  " + tempTalkItem.IsWisper);
                    if (!tempTalkItem.IsWisper)
                    {
                        talkObj = (GameObject)GameObject.Instantiate(_talkItem);
                        talkContainer = talkObj.GetComponent<UIListItemContainer>();
                        tempListItem = talkContainer.GetComponentInChildren<talkListItem>();
                        tempListItem._messgaeText.Text = tempTalkItem.MessageData;
                        Debug.LogWarning("地区聊天频道@@@@ " + tempTalkItem.cmd_gr_userchat.cbSendChannel + " " + cbSendCountry);
                        tempListItem._userButton.SetValueChangedDelegate(SelectTalkUser);
                        tempListItem._userButton.Data = tempTalkItem;
                        DiQuMessage(tempTalkItem, talkObj, tempListItem);                       
                        Debug.LogWarning("地区角色名称@@@ " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName)));
                        tempListItem._userText.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName));
                    }                  
                    break;
                case 4:
                    if (!tempTalkItem.IsWisper)
                    {
                        talkObj = (GameObject)GameObject.Instantiate(_talkItem);
                        talkContainer = talkObj.GetComponent<UIListItemContainer>();
                        tempListItem = talkContainer.GetComponentInChildren<talkListItem>();
                        tempListItem._messgaeText.Text = tempTalkItem.MessageData;
                        Debug.LogWarning("聊天频道@@@@ " + tempTalkItem.cmd_gr_userchat.cbSendChannel + " " + cbSendCountry);
                        tempListItem._userButton.SetValueChangedDelegate(SelectTalkUser);
                        tempListItem._userButton.Data = tempTalkItem;                        
                        LianMengMessage(tempTalkItem, talkObj, tempListItem);
                        Debug.LogWarning("角色名称@@@ " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName)));
                        tempListItem._userText.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_userchat.szSendPlayerName));
                    }
                    break;
            }
            // This runs after the switch for every tab, so whisper rows are listed whichever tab
            // is selected; the name comes from the whisper struct, not the chat struct.
            if (tempTalkItem.IsWisper)
            {
                talkObj = (GameObject)GameObject.Instantiate(_talkItem);
                talkContainer = talkObj.GetComponent<UIListItemContainer>();
                tempListItem = talkContainer.GetComponentInChildren<talkListItem>();
                tempListItem._messgaeText.Text = tempTalkItem.MessageData;
                tempListItem._userButton.SetValueChangedDelegate(SelectTalkUser);
                tempListItem._userButton.Data = tempTalkItem;
                SiLiaoMessage(tempTalkItem, talkObj, tempListItem);            
                Debug.LogWarning("私聊角色名称@@@ " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_wisper.szSendPlayerName)));
                tempListItem._userText.Text = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(tempTalkItem.cmd_gr_wisper.szSendPlayerName));
            }           
        }      
    }

    public void AllMessage(talkItem _tempTalkItem, GameObject talkObj, talkListItem _tempListItem)
    {
        // Labels a row by its channel and adds it; channel 0 shows the sender's camp in its camp
        // color. Channel 5 and any channel past 5 are neither added nor labelled.
        if (!_tempTalkItem.IsWisper)
        {
            Debug.LogWarning(" " + GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_tempTalkItem.cmd_gr_userchat.szSendPlayerName)));
            switch (_tempTalkItem.cmd_gr_userchat.cbSendChannel)
            {
                case 0:
                    _talkList.AddItem(talkObj);
                    // Only camps 0 to 3 get a label; any other value adds the row with no camp
                    // tag.
                    switch (_tempTalkItem.cmd_gr_userchat.cbSendCountry)
                    {
                        case 0:
                            _tempListItem._leftText.Text = "[#ffffff][新手]";
                            break;
                        case 1:
                            _tempListItem._leftText.Text = "[#ff6600][魏国]";
                            break;
                        case 2:
                            _tempListItem._leftText.Text = "[#990000][蜀国]";
                            break;
                        case 3:
                            _tempListItem._leftText.Text = "[#0066ff][吴国]";
                            break;
                    }
                    break;
                case 1:
                    _talkList.AddItem(talkObj);
                    _tempListItem._leftText.Text = "世界";
                    break;
                case 2:
                    _talkList.AddItem(talkObj);
                    _tempListItem._leftText.Text = "国家";
                    break;
                case 3:
                    _talkList.AddItem(talkObj);
                    _tempListItem._leftText.Text = "地区";
                    break;
                case 4:
                    _tempListItem._leftText.Text = "联盟";
                    _talkList.AddItem(talkObj);
                    break;
                case 5:               
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the same rows with the same labels as AllMessage; the only difference is that there is
    /// no explicit case 5, which behaves the same way.
    /// </summary>
    public void ShiJieMessage(talkItem _tempTalkItem, GameObject talkObj, talkListItem _tempListItem)
    {
        if (!_tempTalkItem.IsWisper)
        {
            switch (_tempTalkItem.cmd_gr_userchat.cbSendChannel)
            {
                case 0:
                    _talkList.AddItem(talkObj);
                    switch (_tempTalkItem.cmd_gr_userchat.cbSendCountry)
                    {
                        case 0:
                            _tempListItem._leftText.Text = "[#ffffff][新手]";
                            break;
                        case 1:
                            _tempListItem._leftText.Text = "[#ff6600][魏国]";
                            break;
                        case 2:
                            _tempListItem._leftText.Text = "[#990000][蜀国]";
                            break;
                        case 3:
                            _tempListItem._leftText.Text = "[#0066ff][吴国]";
                            break;
                    }
                    break;
                case 1:
                    _talkList.AddItem(talkObj);             
                    _tempListItem._leftText.Text = "世界";
                    break;
                case 2:
                    _talkList.AddItem(talkObj);
                    _tempListItem._leftText.Text = "国家";
                    break;
                case 3:
                    _talkList.AddItem(talkObj);
                    _tempListItem._leftText.Text = "地区";
                    break;
                case 4:
                    _tempListItem._leftText.Text = "联盟";
                    _talkList.AddItem(talkObj);
                    break;
            }
        }
    }

    public void GuoJiaMessage(talkItem _tempTalkItem, GameObject talkObj, talkListItem _tempListItem)
    {
        // Taken from the player's city number by getCoutnryId, not from any stored camp field.
        int coutnryId = getCoutnryId();
        // Only non-whisper messages from the player's own camp, as derived from the city number,
        // get a camp label and join the list. Camp 0 rows and other camps' rows are destroyed here.
        if (!_tempTalkItem.IsWisper && coutnryId == _tempTalkItem.cmd_gr_userchat.cbSendCountry)
        {
            switch (_tempTalkItem.cmd_gr_userchat.cbSendCountry)
            {
                case 0:
                    Destroy(talkObj);
                    break;
                case 1:
                    _tempListItem._leftText.Text = "[#ff6600][魏国]";                 
                    _talkList.AddItem(talkObj);
                    break;
                case 2:
                    _tempListItem._leftText.Text = "[#990000][蜀国]";                  
                    _talkList.AddItem(talkObj);
                    break;
                case 3:
                    _tempListItem._leftText.Text = "[#0066ff][吴国]";                   
                    _talkList.AddItem(talkObj);
                    break;
            }
        }
        else
        {
            Destroy(talkObj);
        }
    }
    public void DiQuMessage(talkItem _tempTalkItem, GameObject talkObj, talkListItem _tempListItem)
    {
        // The player's own city number is both the filter key and the ID looked up in DT_ThWldInf.
        int Place = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
        // A fixed label that a later database name overwrites if city 0 has a row in the table.
        if (Place==0)
        {
            _tempListItem._leftText.Text = "[#0066ff][徐林之州]";
        }

        if (!_tempTalkItem.IsWisper)
        {  
            Debug.LogWarning(Place+" "+ _tempTalkItem.cmd_gr_userchat.cbSendCityNumber);
            // A row is kept only when its sender's city equals the player's; for example, city 8
            // keeps rows with cbSendCityNumber 8 and destroys all others.
            if (Place == _tempTalkItem.cmd_gr_userchat.cbSendCityNumber)
            {
                _talkList.AddItem(talkObj);

                string strSql = "SELECT  Name FROM DT_ThWldInf WHERE ID = '"+ Place + "'";
                SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(strSql);

                // If several rows match, the last one read sets the label; if none match, the
                // label stays as it was.
                while (reader.Read())
                {
                    _tempListItem._leftText.Text = "[#0066ff][" + reader.GetString(reader.GetOrdinal("Name")) + "]";
                }
            }
            else
            {          
                Destroy(talkObj);
            }
        }       
    }

    public void LianMengMessage(talkItem _tempTalkItem, GameObject talkObj, talkListItem _tempListItem)
    {
        // Alliance chat shows only the alliance channel (4). All other rows are destroyed.
        if (_tempTalkItem.cmd_gr_userchat.cbSendChannel == 4)
        {
            _tempListItem._leftText.Text = "联盟";
            _talkList.AddItem(talkObj);
        }
        else
        {
            Destroy(talkObj);
        }
    }

    public void SiLiaoMessage(talkItem _tempTalkItem, GameObject talkObj, talkListItem _tempListItem)
    {
        // The label is set even on a non-whisper row, which this method then does not add;
        // ViewUpdateTalkSave only calls it for whisper rows.
        _tempListItem._leftText.Text = "私聊";
        if (_tempTalkItem.IsWisper)
        {
            _talkList.AddItem(talkObj);
        }
    }

    public void initTalkNavigationArray()
    {
        // BringInPkg and the other package fields and dictionaries are replaced on each call, each
        // dictionary holding one entry under key 0.
        BringInPkg = new int[] { 0x34 };
        DissMissPkg = new int[1];
        BringInBackPgk = new int[1];
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);
        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }

    public void createObject(IUIObject obj)
    {
        UpdataeGameAudio((AudioInfo.MUSIC)AudioInfo.SoundMusic.Hit_the_BG_1); /*播放按钮点击背景音乐*/
        // Occupation is checked first, then the processed name: empty, then longer than 16
        // characters.
        if (occid == 0)
        {
            dialogue(100, "请选择一个职业");                   
            return;
        }

        // The name is taken after SplictTalk has processed it, and that processed form is what
        // CmdToServer(11) encodes.
        stAccount = splitTalk._instance.SplictTalk(_NameText.Text);
        if (stAccount == string.Empty)
        {
            dialogue(100, "请输入角色名");
            return;
        }
        // The name field holds 16 UTF-16 code units (CmdToServer), so a longer name is refused
        // before the lock.
        if (stAccount.Length > 16)
        {
            dialogue(100, "角色名不能超过16个字");
            return;
        }
        Debug.Log("stAccount " + stAccount + " occid " + occid);
        // After the returns above, both checks always hold here; the request struct is made new
        // for each attempt and only its occupation is set before CmdToServer fills the rest.
        if (occid != 0 && stAccount != string.Empty)
        {
            cmd_gr_username = new CMD_GR_UserNames();
            cmd_gr_username.occid = (byte)occid;
            // The lock is opened before the send; CreateNameUpdateUser is the shown place that
            // closes it.
            openScreenLock();
            CmdToServer(11);
        }  
    }

    public void initDelegate()
    {
        for (int i = 0; i < _Buttons.Length; i++)
        {
            // Button i stores i + 1, so the first button is occupation 1; SelectOccDelegate copies
            // this into occid.
            _Buttons[i].Data = (i + 1);
            _Buttons[i].SetValueChangedDelegate(SelectOccDelegate);
        }
        // The description stays blank until the first occupation button is clicked.
        _occSprite.Text = string.Empty;
        _talkRadio.SetValueChangedDelegate(taskRadioDelegate);        
        _leftButton.SetValueChangedDelegate(leftDelegate);
    }

    public IEnumerator ReadOcc(int occid)
    {
        // Each row read overwrites the description, so the last matching row wins and the text
        // stays blank if none match.
        string strSql = " SELECT  * FROM DT_Occupation WHERE OccupationId = '" + occid + "'";
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(strSql);
        while (reader.Read())
        {
            _occSprite.Text = string.Empty;
            _occSprite.Text = reader.GetString(reader.GetOrdinal("OccupationDescrib"));
        }
        // The preview sprite changes at once, before the talent list is refilled over the next
        // frames.
        _UpdataUserSpriteMuls.UpdateUserSprite(false, occid);
        // Yielding a non-null object makes the coroutine resume on the next frame; the same
        // happens after each list item is fetched.
        yield return _TanltScrollist;
        for (int i = 0; i < 3; i++)
        {
            UIListItemContainer talItem = (UIListItemContainer)_TanltScrollist.GetItem(i);   
            yield return talItem;
            createItem citem = talItem.GetComponent<createItem>();
            // Talent ids for an occupation start at (occid - 1) * 5 + 2; for example occid 2 gives
            // 7, 8 and 9 for items 0, 1 and 2, and occid 1 gives 2, 3 and 4.
            string tSql = "SELECT  * FROM DT_Talent WHERE OccupationId = '" + occid + "' AND TalentID = '" + ((occid - 1) * 5 + 1 + (i + 1)) + "'";
            SqliteDataReader tRaader = ClientSqllite.db.ExecuteQuery(tSql);
            // Both fields are cleared first, so a talent id with no row leaves that item blank
            // instead of showing the previous occupation's talent.
            citem._tName.Text = string.Empty;
            citem._tInfo.Text = string.Empty;            
            while (tRaader.Read())
            {               
                citem._tName.Text = "[#00FFFF]" + tRaader.GetString(tRaader.GetOrdinal("TalentName"));
                citem._tInfo.Text = "[#FFFF33]"+tRaader.GetString(tRaader.GetOrdinal("TalentDescrib"));
            }          
        }
        // Scrolling back to the top and refreshing the camera come after all three items are
        // filled.
        _TanltScrollist.ScrollListTo(0);
        _TanltScrollist.UpdateCamera();
    }

    public void SelectOccDelegate(IUIObject obj)
    {
        UIButton btn = (UIButton)obj;
        // The clicked button is highlighted before occid changes; each click starts a new ReadOcc
        // coroutine.
        SetOccSpriteColor(btn);
        GameTools.DoAnimation(btn.gameObject, 1f, 0f);
        occid = (int)btn.Data;        
        StartCoroutine(ReadOcc(occid));
    }

    public void SetOccSpriteColor(UIButton obj)
    {
        // Equals picks out the clicked button; every other button in _Buttons is set to gray.
        foreach (UIButton btn in _Buttons)
        {
            if (btn.Equals(obj))
            {
                btn.SetColor(new Color(124f, 124f, 124f, 255f));
            }
            else
            {
                btn.SetColor(Color.gray);
            }
        }
    }

    private void Update()
    {
        this.m_pStateMachine.SMUpdate();
    }

    public StateMachine<CreateName> GetFSM()
    {
        return m_pStateMachine;
    }

    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void CreateNameUpdateUser()
    {
        // Occupations 1 to 6 map to portrait textures; any other value leaves tex null, and that
        // null is passed to SetTexture.
        int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;  
        Texture2D tex = null;
        switch (occId)
        {
            case 1:
                tex = Resources.Load("_View_TouXiang/Warrior") as Texture2D;
                break;
            case 2:
                tex = Resources.Load("_View_TouXiang/Boxer") as Texture2D;
                break;
            case 3:
                tex = Resources.Load("_View_TouXiang/Sages") as Texture2D;
                break;
            case 4:
                tex = Resources.Load("_View_TouXiang/Physician") as Texture2D;
                break;
            case 5:
                tex = Resources.Load("_View_TouXiang/Priest") as Texture2D;
                break;
            case 6:
                tex = Resources.Load("_View_TouXiang/Archers") as Texture2D;
                break;
        }
        _TouXiangActorSprite.SetTexture(tex); 
        ShowPrimButton();    
        _UpdataUserSpriteMuls.UpdateUserSprite(false,GameDatas.tServerUserData.c_gr_l.cbOccupation);

        // The intro starts from an empty text box; each InitTextEffect call moves on one line, and
        // leftDelegate advances the same way.
        _infoText.Text = string.Empty;
        InitTextEffect();    
        
        // The screen lock opened in createObject is closed only after the portrait, buttons and
        // intro panel are in place.
        _leftMgr.BringIn("_LeftPanel");    
        closeScreenLock();
    }

    public void leftDelegate(IUIObject obj)
    {
        InitTextEffect();
    }
    /// <summary>
    /// Counts the intro lines already started; it is never reset, so once it passes the last line
    /// every further call just shows the skip prompt again.
    /// </summary>
    int index;
    public void InitTextEffect()
    {
        _infoText.Text = string.Empty;
        // Tested before the increment: calls one to four see 0 to 3 and play infoStr[0] to
        // infoStr[3]; the fifth call sees 4 and ends the intro.
        if (index++ >= infoStr.Length)
        {
            _leftMgr.Dismiss();
            _SkipNewUserTaskMgr.BringIn("SkipNewUserTaskPnael");      
            CancelInvoke("TextEffect");
            return;
        }
        currIndex = 0;
        effectChars = infoStr[index-1].ToCharArray();       
        // Restarts the typing at the first character, at once and then every 0.15 s.
        InvokeRepeating("TextEffect", 0f, 0.15f);
    }

    int currIndex;
    char[] effectChars;
    public void TextEffect()
    {
        Debug.LogWarning("currIndex " + currIndex + " " + (effectChars.Length-1));
        // For a line of n characters, ticks 1 to n each append one character, and tick n + 1
        // cancels the repeat.
        if (currIndex++ >= effectChars.Length) 
        {  
            CancelInvoke("TextEffect");
            return;
        }
        _infoText.Text += effectChars[currIndex - 1];
    }

    public void CmdToServer(int m_wSubCode)
    {
        byte[] cmdParameter;
        SystemPackage sysPack;
        switch (m_wSubCode)
        {
            // Subcommand 11 sends the user id, occupation byte and name; every case wraps its
            // bytes in a SystemPackage and dispatches message 1001 with 2000 at once.
            case 11:
                cmd_gr_username.dwUserID = GameDatas.tServerUserData.c_gr_l.dwUserID;
                byte[] _account = System.Text.Encoding.Unicode.GetBytes(stAccount);              
                // The name field is fixed at 32 bytes, which is 16 UTF-16 code units. Unused bytes
                // stay zero and end the string. createObject refuses a longer name.
                cmd_gr_username.szName = new byte[32];
                // Copies only the encoded bytes; a 3-character name fills bytes 0 to 5 and leaves
                // the other 26 as zero.
                Array.Copy(_account, cmd_gr_username.szName, _account.Length);
                Debug.LogWarning("UserId " + cmd_gr_username.dwUserID);
                Debug.LogWarning("UserOccid " + cmd_gr_username.occid);
                Debug.LogWarning("UserName " + System.Text.Encoding.Unicode.GetString(cmd_gr_username.szName)+" "+cmd_gr_username.szName.Length);
                cmdParameter = GameTools.StructToBytes(cmd_gr_username);
                sysPack = new SystemPackage();
                sysPack.state = GameDatas.sGameState;
                sysPack.wMainCmdID = (ushort)ID();
                sysPack.wSubCmdID = (ushort)m_wSubCode;
                sysPack.wDataSize = (ushort)cmdParameter.Length;
                sysPack.dataObj = cmdParameter;
                MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, sysPack, null);
                break; 
            case 200:
                // The message travels after the fixed struct; wChatLength is its byte count in
                // UTF-16, so "hi" gives 4 and wDataSize is the struct size plus 4.
                byte[] btalkMessage = System.Text.Encoding.Unicode.GetBytes(chatMessage);
                cmd_gr_UserChat.wChatLength = (ushort)btalkMessage.Length;
                cmd_gr_UserChat.crFontColor = 0xff0000;
                cmd_gr_UserChat.dwSendUserID = GameDatas.tServerUserData.c_gr_l.dwUserID;
                cmd_gr_UserChat.szSendPlayerName = GameDatas.tServerUserData.c_gr_l.szPlayerName;
                // The camp comes from the city number through getCoutnryId, and the channel comes
                // from the last channel tab picked.
                cmd_gr_UserChat.cbSendCountry = (byte)getCoutnryId();
                cmd_gr_UserChat.cbSendCityNumber = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
                cmd_gr_UserChat.wSendCityPos = GameDatas.tServerUserData.c_gr_l.wCityPos;
                cmd_gr_UserChat.cbSendChannel = (byte)talkUserType;
                byte[] cmdParameters = GameTools.StructToBytes(cmd_gr_UserChat);                
                byte[] sendPack = new byte[cmdParameters.Length + btalkMessage.Length];
                Array.Copy(cmdParameters, sendPack, cmdParameters.Length);
                Array.Copy(btalkMessage, 0, sendPack, cmdParameters.Length, btalkMessage.Length);
                SystemPackage talkpack = new SystemPackage();
                talkpack.state = GameDatas.sGameState;
                talkpack.wMainCmdID = (ushort)ID();
                talkpack.wSubCmdID = (ushort)m_wSubCode;
                talkpack.wDataSize = (ushort)sendPack.Length;
                talkpack.dataObj = sendPack;
                MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, talkpack, null);
                // The input field is cleared only after the package is dispatched.
                _talkField.Text = string.Empty;
                break;
            case 201:
                // The same layout as subcommand 200, with the target fields added from
                // _WisperUser, which SelectTalkUser sets.
                byte[] whisperTalkMessage = System.Text.Encoding.Unicode.GetBytes(chatMessage);            
                _cmd_gr_wisper.wChatLength = (ushort)whisperTalkMessage.Length;
                _cmd_gr_wisper.crFontColor = 0xff0000;
                _cmd_gr_wisper.dwSendUserID = GameDatas.tServerUserData.c_gr_l.dwUserID;
                _cmd_gr_wisper.szSendPlayerName = GameDatas.tServerUserData.c_gr_l.szPlayerName;
                _cmd_gr_wisper.cbSendCountry = (byte)getCoutnryId();
                _cmd_gr_wisper.cbSendCityNumber = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
                _cmd_gr_wisper.wSendCityPos = GameDatas.tServerUserData.c_gr_l.wCityPos;
                _cmd_gr_wisper.dwTargetUserID = _WisperUser.dwSendUserID;
                _cmd_gr_wisper.szTargetPlayerName = _WisperUser.szSendPlayerName;
                Debug.LogWarning(" target player name " + System.Text.Encoding.Unicode.GetString(_WisperUser.szSendPlayerName));
                _cmd_gr_wisper.cbTargetCountry = _WisperUser.cbSendCountry;
                _cmd_gr_wisper.cbTargetCityNumber = _WisperUser.cbSendCityNumber;
                _cmd_gr_wisper.wTargetCityPos = _WisperUser.wSendCityPos;
              
                byte[] wsCmdParameters = GameTools.StructToBytes(_cmd_gr_wisper);
                byte[] wsSendPack = new byte[wsCmdParameters.Length + whisperTalkMessage.Length];
                Array.Copy(wsCmdParameters, wsSendPack, wsCmdParameters.Length);
                Array.Copy(whisperTalkMessage, 0, wsSendPack, wsCmdParameters.Length, whisperTalkMessage.Length);
                SystemPackage wspack = new SystemPackage();
                wspack.state = GameDatas.sGameState;
                wspack.wMainCmdID = (ushort)ID();
                wspack.wSubCmdID = (ushort)m_wSubCode;
                wspack.wDataSize = (ushort)wsSendPack.Length;
                wspack.dataObj = wsSendPack;
                MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, wspack, null);
                _talkField.Text = string.Empty;
                break;
            case 13:
                // Sends only the camp byte from countryId.
                cmd_gr_Country = new CMD_GR_Country();
                cmd_gr_Country.cbCountry = (byte)countryId;
                byte[] countryParameters = GameTools.StructToBytes(cmd_gr_Country);
                SystemPackage countryPack = new SystemPackage();
                countryPack.state = GameDatas.sGameState;
                countryPack.wMainCmdID = (ushort)ID();
                countryPack.wSubCmdID = (ushort)m_wSubCode;
                countryPack.wDataSize = (ushort)countryParameters.Length;
                countryPack.dataObj = countryParameters;
                MessageDispatcher.Instance().DispatchMessage(0f, ID(), 1001, 2000, this, countryPack, null);
                isSelectCountry = false;
                break;
        }
    }
    /// <summary>
    /// 获得用户阵营Id
    /// </summary>
    /// <returns></returns>
    public int getCoutnryId()
    {
        // Cities 1 and 2 map to camp 0, 3 to 6 to camp 1, 7 to 10 to camp 2, and 11 to 14 to camp
        // 3. Any other number, including 0 and 15, also gives 0; for example city 8 gives 2.
        int id = 0;
        int worldId = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
        switch (worldId)
        {
            case 1:
            case 2:
                id = 0;
                break;
            case 3:
            case 4:
            case 5:
            case 6:
                id = 1;
                break;
            case 7:
            case 8:
            case 9:
            case 10:
                id = 2;
                break;
            case 11:
            case 12:
            case 13:
            case 14:
                id = 3;
                break;
            case 15:break;
        }
        return id;
    }
    /// <summary>
    /// 获得用户阵营名称
    /// </summary>
    /// <returns></returns>
    public string getCoutnryName()
    {
        // Uses the same city ranges as getCoutnryId; for example city 12 gives 吴国, and a city
        // outside 1 to 14 gives an empty string.
        string str = string.Empty;
        int worldId = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
        switch (worldId)
        {
            case 1:
            case 2:
                str = "新手";
                break;
            case 3:
            case 4:
            case 5:
            case 6:
                str = "魏国";
                break;
            case 7:
            case 8:
            case 9:
            case 10:
                str = "蜀国";
                break;
            case 11:
            case 12:
            case 13:
            case 14:
                str = "吴国";
                break;
            case 15: break;
        }
        return str;
    }

    /// <summary>
    /// 选择与谈论的角色
    /// </summary>
    public void SelectTalkUser(IUIObject obj)
    {
        UIButton btn = (UIButton)obj;
        talkItem userString = (talkItem)btn.Data;
        // Both names are decoded from their full byte arrays, trailing zeros included; the
        // comparison is on those raw strings, not on CstringZero output.
        string seflUser = System.Text.Encoding.Unicode.GetString(userString.cmd_gr_userchat.szSendPlayerName);
        string killUser = System.Text.Encoding.Unicode.GetString(GameDatas.tServerUserData.c_gr_l.szPlayerName);
        // Cleared first, so clicking your own name cancels any earlier whisper target without
        // changing _SendMessage.Data.
        IsWisperSend = false;
        if (seflUser!=killUser)
        {
            // Stores the clicked row's chat header as the target, and switches the send button to
            // whisper mode.
            _WisperUser = userString.cmd_gr_userchat;
            IsWisperSend = true;
            _SendMessage.Data = 1;
            _seflfTalkSaveList.Add(_WisperUser);
            Debug.Log("Wisper  " + System.Text.Encoding.Unicode.GetString(_WisperUser.szSendPlayerName));
        }
    }
    
}
