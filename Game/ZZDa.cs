/*
 * Lists the first N entries of DT_DngnsInf as a scroll list of button rows, and asks the server to
 * enter the chosen one. GuanKaTable fills the list. GuanKaInfo creates the text item that
 * GuanKaListener writes descriptions into, so it has to run before any button is pressed. The
 * first press on a button selects its ID and shows its description. Pressing the same ID again
 * sets panelType and calls Navigation, which sends command 15 with PublicBianLiang.fubenId. Start
 * sets up a state machine that Update ticks and HandleMessage forwards to, and registers the
 * entity under ID 232.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;
using System.Collections;

public class ZZDa: BaseGameEntity
{
    /// <summary>
    /// Read by initNavigationArray and Navigation. Only ZZDa_EventType_QianWang has a branch in
    /// either of them.
    /// </summary>
    [HideInInspector]
    public int panelType;
    [HideInInspector]
    public UIScrollList _currentScrollList;
    public GameObject itemObjFirst;
    public GameObject itemObj;
    private GameObject tempObj;
    public GameObject textObj;
    [HideInInspector]
    public GuanKaInfoItem gkInfoItem;

    public UIScrollList _firstlist;
    public UIScrollList _firstlist_right;

    /// <summary>
    /// True after the first press. It goes back to false only when the already selected ID is
    /// pressed again, so pressing a different ID just moves the selection.
    /// </summary>
    private bool doubleClick = false;
    private float resetTime = 0f;

    private StateMachine<ZZDa> m_pStateMachine;

    void Start()
    {
        // The machine and its states are set before RegisterEntity, so the entity is never
        // registered while HandleMessage has no machine to forward to.
        m_pStateMachine = new StateMachine<ZZDa>(this);
        this.SetID(232);
        m_pStateMachine.SetGlobalStateState(ZZDa_Global.Instance());
        m_pStateMachine.SetCurrentState(ZZDa_Idle.Instance());
        EntityManager.Instance().RegisterEntity(this);
    }
	
	void Update ()
    {
        m_pStateMachine.SMUpdate();
	}

    public StateMachine<ZZDa> GetFSM()
    {
        return m_pStateMachine;
    }
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    public void GuanKaListener(IUIObject obj)
    {
        UIButton so = (UIButton)obj;
        int dataId = (int)so.Data;

        // Armed mode: pressing the ID in PublicBianLiang.fubenId again confirms and navigates, and
        // any other ID replaces the selection and shows its text.
        if (doubleClick)
        {
            if (PublicBianLiang.fubenId == dataId)
            {
                panelType = (int)ZZDa_EventType.ZZDa_EventType_QianWang;
                Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&PublicBianLiang.fubenId : " + PublicBianLiang.fubenId);
                doubleClick = false;
                this.Navigation();
            }
            else
            {
                PublicBianLiang.fubenId = dataId;
                string info = string.Empty;
                SqliteDataReader _SqliteDataReader = ClientSqllite.db.ExecuteQuery("select * from DT_DngnsInf where ID = '" + dataId + "'");
                // Each row read overwrites info, so the last matching row wins. With no rows the
                // item is set to an empty string.
                while (_SqliteDataReader.Read())
                {
                    info = _SqliteDataReader.GetString(_SqliteDataReader.GetOrdinal("Description"));
                }
                gkInfoItem.SetTextInfo(info);
                gkInfoItem.SetTextColor("[#4e301d]");
            }
        }
        else
        {
            doubleClick = true;
            PublicBianLiang.fubenId = dataId;

            string info = string.Empty;
            SqliteDataReader _SqliteDataReader = ClientSqllite.db.ExecuteQuery("select * from DT_DngnsInf where ID = '" + dataId + "'");
            while (_SqliteDataReader.Read())
            {
                info = _SqliteDataReader.GetString(_SqliteDataReader.GetOrdinal("Description"));
            }
            gkInfoItem.SetTextInfo(info);
            gkInfoItem.SetTextColor("[#4e301d]");
        }
    }

    public void InbtnListener(IUIObject obj)
    {
        panelType = (int)ZZDa_EventType.ZZDa_EventType_QianWang;
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&PublicBianLiang.fubenId : " + PublicBianLiang.fubenId);
        this.Navigation();
    }

    [HideInInspector]
    public void Navigation()
    {
        // Built first so the navigation dictionaries match the current panelType.
        this.initNavigationArray();
        switch (panelType)
        {
            case (int)ZZDa_EventType.ZZDa_EventType_QianWang:
                // A fubenId of 0 means nothing is selected, so no command is sent and the screen
                // is not locked.
                if (PublicBianLiang.fubenId != 0)
                {
                    Debug.Log("&&&&&&&&&&&&&ZZDA : &&&&&&&&&&&PublicBianLiang.fubenId : " + PublicBianLiang.fubenId);
                    ClientToServer.m_instance.CmdToServer(this.ID(), 15, PublicBianLiang.fubenId);
                    this.openScreenLock();
                }
                break;
        }
    }

    public void initNavigationArray()
    {
        // For a panelType other than QianWang, the arrays keep whatever they held before, and the
        // dictionaries below are rebuilt from them.
        switch (panelType)
        {
            case (int)ZZDa_EventType.ZZDa_EventType_QianWang:
                this.BringInPkg = new int[] { 59 };
                this.DissMissPkg = new int[] { 58 };

                this.BringInBackPgk = new int[] { 59 };
                this.DissMissBackPgk = new int[] { 58 };
                break;
        }

        // New dictionaries on every call, so Add with key 0 never meets an existing key.
        _BringIn = new Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
        _DissMissBack = new Dictionary<int, int[]>();
        _DissMissBack.Add(0, DissMissBackPgk);
    }

    public void GuanKaTable(UIScrollList _scrolllist,int _int)
    {
        StartCoroutine(CreateGuanKaListTable(_scrolllist, _int));
    }

    /// <summary>
    /// Clears the list, then builds one row per guanLanFubenItem3 entries. Every button gets
    /// GuanKaListener and star level 0.
    /// </summary>
    protected IEnumerator CreateGuanKaListTable(UIScrollList _scrolllist, int _int)
    {
        _scrolllist.ClearList(true);
        int guanKaCount = 0;
        guanKaCount = _int;
        int[] tempData = new int[guanKaCount];
        string[] tempName = new string[guanKaCount];
        Debug.Log("开启的关卡数量 : " + guanKaCount);

        int _tempIndex = 0;
        // Rows fill tempData and tempName in read order, so the k-th row read becomes the k-th
        // button.
        SqliteDataReader _reader1 = ClientSqllite.db.ExecuteQuery("select * from DT_DngnsInf where ID <= '" + guanKaCount + "'");
        while (_reader1.Read())
        {
            tempData[_tempIndex] = _reader1.GetInt32(_reader1.GetOrdinal("ID"));
            tempName[_tempIndex] = _reader1.GetString(_reader1.GetOrdinal("Name"));
            _tempIndex++;
        }
        int InstantiateCount = 0;
        // Example: if guanLanFubenItem3 is 3 and the count is 7, rows start at i = 0, 3 and 6.
        // Only i = 0 uses itemObjFirst. At i = 6, 6 + 3 > 7, so 7 % 3 = 1 button is filled and
        // slots 1 and 2 get setSpriteRender(j, true).
        for (int i = 0; i < (guanKaCount); i += MapSys.guanLanFubenItem3)
        {
            if (i % MapSys.guanLanFubenItem3 == 0)
            {
                if (i == 0)
                {
                    tempObj = (GameObject)GameObject.Instantiate(itemObjFirst);
                }
                else
                {
                    tempObj = (GameObject)GameObject.Instantiate(itemObj);
                }
                ((UIListItemContainer)tempObj.GetComponent<UIListItemContainer>()).Data = InstantiateCount;
                InstantiateCount++;
                _scrolllist.AddItem(tempObj);
            }

            GuanKaItem tempGKI = tempObj.GetComponent<GuanKaItem>();
            int tempNum = i + 3;
            // A full row takes the else branch. With a count of 6, i = 3 gives 6 > 6, which is
            // false, so both rows are complete.
            if (tempNum > guanKaCount)
            {
                for (int j = 0; j < (guanKaCount % MapSys.guanLanFubenItem3); j++)
                {
                    tempGKI.itemButtons[j].Data = tempData[i + j];
                    tempGKI.itemButtons[j].SetValueChangedDelegate(GuanKaListener);
                    tempGKI.setSpriteTexture(j, (int)tempGKI.itemButtons[j].Data, tempName[i + j]);
                    tempGKI.SetXingJi(j, 0);
                }
                for (int j = (guanKaCount % MapSys.guanLanFubenItem3); j < MapSys.guanLanFubenItem3; j++)
                {
                    tempGKI.setSpriteRender(j, true);
                }
            }
            else
            {
                for (int j = 0; j < tempGKI.itemButtons.Length; j++)
                {
                    tempGKI.itemButtons[j].Data = tempData[i + j];

                    tempGKI.itemButtons[j].SetValueChangedDelegate(GuanKaListener);
                    tempGKI.setSpriteTexture(j, (int)tempGKI.itemButtons[j].Data, tempName[i + j]);
                    tempGKI.SetXingJi(j, 0);
                }
            }
        }


        // Yielding a non-instruction object resumes on a later frame. The scroll, the camera
        // update and the message all happen after that.
        yield return _scrolllist;
        // With more than two rows, the list is moved to its far end.
        if (InstantiateCount > 2)
        {
            _scrolllist.ScrollListTo(1f);
        }
        _scrolllist.UpdateCamera();
        // Sends message 618 with 1000 and the number of entries as extra data.
        MessageDispatcher.Instance().DispatchMessage(0.0001f, this.ID(), 618, 1000
            , this, guanKaCount, null);
    }

    /// <summary>
    /// Replaces the right list's contents with one fresh textObj item and keeps its GuanKaInfoItem
    /// in gkInfoItem, starting with empty text.
    /// </summary>
    public void GuanKaInfo(UIScrollList _rightlist)
    {
        _rightlist.ClearList(true);
        GameObject tempInfoItem = (GameObject)GameObject.Instantiate(textObj);
        _rightlist.AddItem(tempInfoItem);
        gkInfoItem = tempInfoItem.GetComponent<GuanKaInfoItem>();
        gkInfoItem.SetTextInfo(string.Empty);
    }
}
