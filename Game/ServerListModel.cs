using UnityEngine;
using System.Collections;
using System;
using EasyMotion2D;

public class ServerListModel : BaseGameEntity
{
	public static tagGameServer currentTagGameServer;
    private StateMachine<ServerListModel> m_pStateMachine;
	
	public UIScrollList uslRoomList;
	public GameObject ullcItem;
	
	public ArrayList tagsServerList;

	public UIPanelManager upmMgr2;
	
	public static int selectServerId = 0;
	
	public UIBtnChangePanel uicBackBtn;
	
	public LoginModel _LoginModel;

    public Texture2D[] serverStateTextures;

    public static bool IsComplete = false;

	void Start()
	{
		// Statics outlive scene loads, so the completion flag is reset on every Start.
		IsComplete = false;
		tagsServerList = new ArrayList();
		
		//实例化状态机
		m_pStateMachine = new StateMachine<ServerListModel>(this);
		
		SetID(2);
		//添加全局状态
		m_pStateMachine.SetGlobalStateState(ServerList_GlobalState.Instance());
		//设置当前状态
		m_pStateMachine.SetCurrentState(ServerList_Idle.Instance());
		//添加到Entity Manager进行管理
		EntityManager.Instance().RegisterEntity(this);

		uicBackBtn.SetValueChangedDelegate( clearlists );


	}
	
	public void createItem(){
		// An already filled list is not rebuilt. Only the panel-change telegram is sent.
		if (uslRoomList.Count == 0)
        {
			StartCoroutine(CreateItem());
		}
		else {
			MessageDispatcher.Instance().DispatchMessage(0.0f, this.ID(), (int)ServerListMessage.Server_CHANGE_PANEL, (int)CreateItemCmd.NULL, this, 0, null);
		}
	}
	
	IEnumerator  CreateItem(){
		int i = 0;
		while (i < tagsServerList.Count) {
			
			GameObject item = (GameObject)Instantiate(ullcItem,Vector3.zero,Quaternion.identity);
			UIButton uiBtn = item.GetComponentInChildren<UIButton>();
			uiBtn.SetValueChangedDelegate(listListener);
			tagGameServer tgs = (tagGameServer)tagsServerList[i];
			// listListener uses this value as an index into tagsServerList: the row's own place
			// in it, whatever the server's ID.
			uiBtn.data = i;
			
			
			SimpleSprite[] s = item.GetComponentsInChildren<SimpleSprite>();
			
			int currCount = tgs.wOnLineCount;
			int maxCount =  tgs.wMaxConnect;
            // A zero capacity marks a server under maintenance. It gets a grey name and texture 3,
            // and listListener refuses to join it.
            if (maxCount == 0)
            {
                Debug.Log("0");
                s[1].renderer.material.mainTexture = serverStateTextures[3];
                // The bracketed colour tag goes before the name, and the name bytes are decoded as
                // UTF-16.
                uiBtn.Text = "[#333333]" + System.Text.Encoding.Unicode.GetString(tgs.szServerName);
            }
            else
            {
                // The fill ratio picks the colour. Below 0.3 is green, 0.3 up to 0.6 is blue, and
                // 0.6 and up (a full server too) is red. For example, 45 online of 100 gives 0.45, which is blue.
                float mul = (float)currCount / maxCount;
                if (mul < 0.3)
                {
                    s[1].renderer.material.mainTexture = serverStateTextures[0];
                    uiBtn.Text = "[#339933]" + System.Text.Encoding.Unicode.GetString(tgs.szServerName);
                }
                if (mul >= 0.3 && mul < 0.6)
                {
                    s[1].renderer.material.mainTexture = serverStateTextures[1];
                    uiBtn.Text = "[#0066FF]" + System.Text.Encoding.Unicode.GetString(tgs.szServerName);
                }
                if (mul >= 0.6)
                {
                    s[1].renderer.material.mainTexture = serverStateTextures[2];
                    uiBtn.Text = "[#FF0000]" + System.Text.Encoding.Unicode.GetString(tgs.szServerName);
                }
            }

			uslRoomList.AddItem(item);
			i++;
		}
		if (uslRoomList.Count >= tagsServerList.Count ) {
			StopCoroutine("CreateItem");
			GetFSM().ChangeState(ServerList_Idle.Instance());
        }
		
		// Yielding an object waits one frame, so the panel is shown only after every item has been
		// added.
		yield return uslRoomList;
		upmMgr2.BringIn("Panel_Server");
		uslRoomList.ScrollListTo(0);
		MessageDispatcher.Instance().DispatchMessage(0.0f, this.ID(), (int)ServerListMessage.Server_CHANGE_PANEL, (int)CreateItemCmd.NULL, this, 0, null);

        IsComplete = true;
	}
	
	/// <summary>
	/// Both the UI list and the data are emptied, so the next createItem rebuilds from scratch.
	/// </summary>
	public void clearlists(IUIObject obj){
		uslRoomList.ClearList (true);
		tagsServerList.Clear ();
	}

	void Update()
	{ 
        m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<ServerListModel> GetFSM()
	{
        return m_pStateMachine;
	}

	public override bool HandleMessage(Telegram telegram)
	{
        return m_pStateMachine.HandleMessage(telegram);
	}
	
	public void listListener(IUIObject uiObj){		
		UIButton serverList = (UIButton)uiObj;
		// The button data holds the server's index in tagsServerList, set when the item is created.
		tagGameServer tg = (tagGameServer) tagsServerList[(int)serverList.Data];
		currentTagGameServer =  tg;
		GameDatas.tServerUserData.tgs = tg;
		int currCount = tg.wOnLineCount;
		int maxCount =  tg.wMaxConnect;
        if (maxCount == 0)
        {
            Error_GlobalState.dispacherTextDialogue(100, "服务器正在维护",-1);
            return ;
        }

		float mul = (float)currCount/maxCount;

		// 90% or more counts as full. For example, 90 online of 100 is refused.
		if(mul >= 0.9)
		{
            Error_GlobalState.dispacherTextDialogue(100, "服务器已满", -1);
			return;
		}
     
        MessageDispatcher.Instance().DispatchMessage(0.0f, -1, (int)ServerListMessage.Server_CHANGE_PANEL, (int)CreateItemCmd.NORMAL, null, 0, null);

		// Entity 11 receives the connect request together with the chosen server.
		MessageDispatcher.Instance().DispatchMessage(0.0f, this.ID(), 11, (int)SocketCmdMessage.SMT_CONNECT_ROOM_SERVER, this, tg, null);

		Resources.UnloadUnusedAssets();
	}
}
