/*
 * Fills a dungeon description panel from the local SQLite database: an icon, coloured text and a
 * scroll list of drop items. Start creates the state machine with a global state and an Idle state
 * and registers entity ID 238. Update ticks the machine and HandleMessage forwards telegrams to
 * it. SetFubenMiaoShuInfo reads the row for one ID. It adds a drop row for each non-zero item ID
 * in that row, looking up each item's name in a second table. Finally it sets the icon and text
 * from the last row it read.
 */
using UnityEngine;

public class FuBenMiaoShu : BaseGameEntity
{
    private StateMachine<FuBenMiaoShu> m_pStateMachine;

    public SimpleSprite fubenPicture;//副本图标
    public SpriteText fubenmsText;//副本描述文本
    public UIScrollList diaoluoList;//掉落列表
    public GameObject diaoluoPrefab;//掉落列表中元素

	void Start () 
    {

        m_pStateMachine = new StateMachine<FuBenMiaoShu>(this);
        base.SetID(238);

        //初始状态为Idle状态
        m_pStateMachine.SetGlobalStateState(FuBenMiaoShu_Global.Instance());

        m_pStateMachine.SetCurrentState(FuBenMiaoShu_Idle.Instance());

        EntityManager.Instance().RegisterEntity(this);
    }
    public StateMachine<FuBenMiaoShu> GetFSM()
    {
        return m_pStateMachine;
    }
    void Update () 
    {
        m_pStateMachine.SMUpdate();
	}
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }
    /// <summary>
    /// 设置副本描述信息界面
    /// </summary>
    /// <param name="_tempFubenId"></param>
    public void SetFubenMiaoShuInfo(int _tempFubenId)
    {
        // Clearing first makes opening the panel for another ID replace the previous drops.
        diaoluoList.ClearList(true);

        // These defaults are used when the query returns no rows. ID 0 falls through to the
        // default icon, and the text stays empty.
        int _duplicateID = 0;
        string _tempText = string.Empty;
        string _tempDiaoLuoInfo = string.Empty;
        //发送数据库请求
        Mono.Data.Sqlite.SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_CstmsPssInf where ID = '" + _tempFubenId + "'");
        // If several rows match, the drops of all of them accumulate in the list. Only the last
        // row's DuplicateID and Information reach the icon and the text.
        while (reader.Read())
        {
            //从数据库读取描述文本文本信息以及副本Id
            _duplicateID = reader.GetInt32(reader.GetOrdinal("DuplicateID"));
            _tempText = reader.GetString(reader.GetOrdinal("Information"));
            _tempDiaoLuoInfo = reader.GetString(reader.GetOrdinal("EquipmentInfo"));

            // A zero drop field adds no drop rows, but the icon and text below are still set.
            if (_tempDiaoLuoInfo == "0")
            {
                continue;
            }
            // A comma list such as "101,0,205" yields two drop rows, because zero entries are
            // skipped. A blank or non-numeric entry reads as 0.
            string[] _tempArr = _tempDiaoLuoInfo.Split(',');
            int[] _intItemArr = new int[_tempArr.Length];
            //开始转化成int数组
            for (int i = 0; i < _tempArr.Length; i++)
            {
                int.TryParse(_tempArr[i], out _intItemArr[i]);
            }
            //遍历道具Id
            for (int i = 0; i < _intItemArr.Length; i++)
            {
                //个数大于0才取
                if (_intItemArr[i] != 0)
                {
                    // If no equipment row matches, the name stays empty and the drop row is still
                    // added.
                    string _tempItemName = string.Empty;
                    //从数据库查表，获取道具名称
                    Mono.Data.Sqlite.SqliteDataReader reader2 = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '" + _intItemArr[i] + "'");
                    // When several equipment rows match, the last name read wins.
                    while (reader2.Read())
                    {
                        //通过道具ID得到道具名称
                        _tempItemName = reader2.GetString(reader2.GetOrdinal("Name"));
                    }
                    Debug.Log("******************ImageId : " + _intItemArr[i]);
                    Debug.Log("******************ImageName : " + _tempItemName);

                    GameObject _tempObj = (GameObject)Instantiate(diaoluoPrefab);
                    DiaoluoItem _tempDiaoLuo = _tempObj.GetComponent<DiaoluoItem>();
                    _tempDiaoLuo.SetDiaoLuoInfo(_intItemArr[i], _tempItemName);

                    diaoluoList.AddItem(_tempObj);
                }
            }

        }
        SetFuBenPicture(_duplicateID);
        SetFuBenText(_tempText);

        diaoluoList.SetSelectedItem(0);
    }
    /// <summary>
    /// 设置副本图标
    /// </summary>
    public void SetFuBenPicture(int itemId)
    {
        string _path = string.Empty;
        // IDs 1 to 8 and 12 to 19 pair up, eleven apart, on the same image; for example, 4 and 15
        // both load image 81. IDs 9 to 11 and 20 to 22 all share image 90, and every other ID, 0
        // included, gets image 80.
        if (itemId == 1 || itemId == 12)//狐女
        {
            _path = "_View_ZhengZhan/_view_guanka/87";
        }
        else if (itemId == 2 || itemId == 13)//银狼
        {
            _path = "_View_ZhengZhan/_view_guanka/86";
        }
        else if (itemId == 3 || itemId == 14)//骨魔头
        {
            _path = "_View_ZhengZhan/_view_guanka/83";
        }
        else if (itemId == 4 || itemId == 15)//红人
        {
            _path = "_View_ZhengZhan/_view_guanka/81";
        }
        else if (itemId == 5 || itemId == 16)//飞天蜈蚣
        {
            _path = "_View_ZhengZhan/_view_guanka/84";
        }
        else if (itemId == 6 || itemId == 17)//带刺骷髅
        {
            _path = "_View_ZhengZhan/_view_guanka/85";
        }
        else if (itemId == 7 || itemId == 18)//红毛猪
        {
            _path = "_View_ZhengZhan/_view_guanka/89";
        }
        else if (itemId == 8 || itemId == 19)//火人
        {
            _path = "_View_ZhengZhan/_view_guanka/82";
        }
        else if (itemId == 9 || itemId == 10 || itemId == 11 || itemId == 20 || itemId == 21 || itemId == 22)//恶魔小兵，恶魔祭司，恶魔将军
        {
            _path = "_View_ZhengZhan/_view_guanka/90";
        }
        else
        {
            _path = "_View_ZhengZhan/_view_guanka/80";
        }

        // Resources.Load returns null when no asset exists at the path, and the as-cast also gives
        // null for a non-texture asset. In either case the material then gets a null texture.
        Texture2D _fubenIcon = Resources.Load(_path) as Texture2D;
        // The icon object may be hidden, so it is switched back on before its texture is assigned.
        if (fubenPicture.gameObject.active == false)
        {
            Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&");
            fubenPicture.gameObject.active = true;//打开副本图片
        }
        fubenPicture.renderer.material.mainTexture = _fubenIcon;
    }
    /// <summary>
    /// 设置副本描述文本
    /// </summary>
    public void SetFuBenText(string _tempText)
    {
        // The text is wrapped in a colour tag that shows it in ffcb00 and then closes the colour.
        fubenmsText.Text = "[#ffcb00]" + _tempText + "[#]";
    }
}
