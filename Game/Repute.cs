/*
 * Builds and refreshes a reputation list panel whose rows depend on the player's camp code
 * (cbCityNumber) and class code (cbOccupation). Start loads each slot's initial value and cap from
 * the DT_RpttnInf SQLite table into initValues and limits, then wires a state machine and
 * registers the entity. initShengWangList creates one row per visible slot, gives each row the
 * item/cost tables for the class, raises any saved value below its initial value up to it, and
 * records the row in _itemTable. updateShengWangList later redraws only the row for ReputeId 5 or
 * 6. Clicks on those two rows set ReputeId and switch the machine to Repute_Send. The bag and
 * radio handlers set delegateType and send sub-command 2, and the end of initShengWangList reads
 * delegateType to choose which panel transition to run.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;
using Mono.Data.Sqlite;

public class Repute : BaseGameEntity
{
	public ItemSave _itemSave; 
	/// <summary>
	/// Set to 0 by ReputeSaveDelegate and 2 by ReputeSaveRadioDelegate; initShengWangList runs no
	/// panel navigation for any other value.
	/// </summary>
	public int delegateType;
	[HideInInspector]
	public int ReputeId;
	public UIScrollList _ShengWang_List;
	public GameObject _ShengWang_Prefab;
	public GameObject _ShengWang_Prefab_Two;
	public GameObject _ShengWang_Prefab_Three;
	public int _reputeCount;
	/// <summary>
	/// Maps slot index to its ShengWangItem. Hashtable.Add throws on a duplicate key, so
	/// loadShengWangList clears it before the list is rebuilt.
	/// </summary>
	public Hashtable _itemTable;
	/// <summary>
	/// Both arrays hold 14 entries, and entry i comes from the DT_RpttnInf row whose ID is i+1.
	/// Entries stay 0 when that row is missing.
	/// </summary>
	public int[] initValues;
	public int[] limits;
	public UIScrollList _infoScrollList; 
	private StateMachine<Repute> m_pStateMachine;
	public ItemBy _itemBuy;
	public UIPanel _ShengWangPanel;
	/// <summary>
	/// Row index is the reputation slot (0 to 6) and each column is an item id. The 16-column
	/// tables end in four zero columns. Each cost table has the same shape and is matched by
	/// position, so a price is read from the same row and column where the id was found.
	/// </summary>
	public static int[,] Warrior = {{7,19,163,175,319,331,475,487,8,20,164,176,0,0,0,0},
									{7,19,163,175,319,331,475,487,8,20,164,176,0,0,0,0},
									{7,19,163,175,319,331,475,487,8,20,164,176,0,0,0,0},
									{320,332,476,488,9,21,165,177,321,333,477,489,0,0,0,0},
									{10,22,166,178,322,343,478,490,11,23,167,179,0,0,0,0},
									{13,25,169,181,325,337,481,493,793,805,637,649,0,0,0,0},
									{319,331,479,491,12,24,168,180,324,336,480,492,0,0,0,0}}; 
	
	public static int[,] WarriorCost = {{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
										{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
										{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
										{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
										{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
										{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
										{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0}};
	
	public static int[,] Boxer = {{32,44,188,200,344,356,500,512,33,45,189,201,0,0,0,0},
								  {32,44,188,200,344,356,500,512,33,45,189,201,0,0,0,0},
								  {32,44,188,200,344,356,500,512,33,45,189,201,0,0,0,0},
								  {345,357,501,513,34,46,190,202,346,358,502,514,0,0,0,0},
								  {35,47,191,203,347,359,503,515,36,48,192,204,0,0,0,0},
								  {38,50,194,206,350,362,506,518,810,830,974,986,0,0,0,0},
							  	  {348,360,504,516,37,49,193,205,349,361,505,517,0,0,0,0}}; 
	
	public static int[,] BoxerCost = {{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									  {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									  {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									  {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									  {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									  {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									  {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0}};
	 				
	/// <summary>
	/// Tables for classes 3, 4 and 6 are 8 columns wide and end in two zero columns; their cost
	/// tables rise once per column instead of once per pair.
	/// </summary>
	public static int[,] Sages = {{57,213,369,525,843,214,0,0},
								  {57,213,369,525,843,214,0,0},
								  {57,213,369,525,843,214,0,0},
								  {370,526,59,215,371,527,0,0},
								  {60,216,372,528,61,217,0,0},
								  {63,219,375,531,843,999,0,0},
								  {373,529,62,218,374,530,0,0}}; 

	public static int[,] SagesCost = {{1000,2000,3000,4000,5000,6000,0,0},
									  {1000,2000,3000,4000,5000,6000,0,0},
									  {1000,2000,3000,4000,5000,6000,0,0},
									  {1000,2000,3000,4000,5000,6000,0,0},
									  {1000,2000,3000,4000,5000,6000,0,0},
									  {1000,2000,3000,4000,5000,6000,0,0},
									  {1000,2000,3000,4000,5000,6000,0,0}};
		
	public static int[,] Physician = {{70,226,382,538,71,227,0,0},
									  {70,226,382,538,71,227,0,0},
									  {70,226,382,538,71,227,0,0},
									  {383,539,72,228,384,540,0,0},
									  {73,229,385,541,74,230,0,0},
									  {76,232,388,544,856,1012,0,0},
								  	  {386,542,75,231,387,556,0,0}}; 

	public static int[,] PhysicianCost = {{1000,2000,3000,4000,5000,6000,0,0},
										  {1000,2000,3000,4000,5000,6000,0,0},
										  {1000,2000,3000,4000,5000,6000,0,0},
										  {1000,2000,3000,4000,5000,6000,0,0},
										  {1000,2000,3000,4000,5000,6000,0,0},
										  {1000,2000,3000,4000,5000,6000,0,0},
										  {1000,2000,3000,4000,5000,6000,0,0}};
	
	public static int[,] Priest = {{83,95,239,251,395,407,551,563,84,96,240,252,0,0,0,0},
								   {83,95,239,251,395,407,551,563,84,96,240,252,0,0,0,0},
								   {83,95,239,251,395,407,551,563,84,96,240,252,0,0,0,0},
								   {396,408,552,564,85,97,241,253,397,409,553,565,0,0,0,0},
								   {86,98,242,254,398,410,554,566,87,99,243,255,0,0,0,0},
								   {89,101,245,257,401,413,557,569,869,881,1025,1037,0,0,0,0},
								   {399,411,551,563,555,567,88,100,244,256,556,568,0,0,0,0}}; 

	public static int[,] PriestCost = {{1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									   {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									   {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									   {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									   {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									   {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0},
									   {1000,1000,2000,2000,3000,3000,4000,4000,5000,5000,6000,6000,0,0,0,0}};	

	public static int[,] Archers = {{108,264,420,576,109,265,0,0},
									{108,264,420,576,109,265,0,0},
									{108,264,420,576,109,265,0,0},
									{421,577,110,266,422,578,0,0},
									{111,267,423,579,112,268,0,0},
									{114,270,426,582,894,1050,0,0},
									{424,580,113,269,425,581,0,0}}; 
	
	public static int[,] ArchersCost = {{1000,2000,3000,4000,5000,6000,0,0},
										{1000,2000,3000,4000,5000,6000,0,0},
										{1000,2000,3000,4000,5000,6000,0,0},
										{1000,2000,3000,4000,5000,6000,0,0},
										{1000,2000,3000,4000,5000,6000,0,0},
										{1000,2000,3000,4000,5000,6000,0,0},
										{1000,2000,3000,4000,5000,6000,0,0}};
	
	/// <summary>
	/// Returns the price of itemId in reputation slot index for the current class code. Example:
	/// class 1, index 0, itemId 163 matches column 2 of Warrior, so the method returns
	/// WarriorCost[0,2] = 2000. Returns -1 when no column matches or the class code is outside 1 to
	/// 6. An itemId of 0 matches a padding column and returns its cost of 0. index must be 0 to 6,
	/// or the array access throws.
	/// </summary>
	public static int IsFoundItemHour(int index , int itemId){
		int Profession = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		switch(Profession){
		case 1:
			// The fixed 16 is the column count of the Warrior, Boxer and Priest tables. The
			// 8-column tables are scanned with GetLength(1).
			for(int i =0;  i<16;i++){
				if(Warrior[index,i]==itemId){
					return WarriorCost[index,i];
				}
			}	
			break;
		case 2:
			for(int i =0;  i<16;i++){
				if(Boxer[index,i]==itemId){
					return BoxerCost[index,i];
				}
			}
			break;
		case 3:
			for(int i = 0;  i<Sages.GetLength(1);i++){
				if(Sages[index,i]==itemId){
					return SagesCost[index,i];
				}
			}
			break;
		case 4:
			for(int i =0;  i<Physician.GetLength(1);i++){
				if(Physician[index,i]==itemId){
					return PhysicianCost[index,i];
				}
			}
			break;
		case 5:
			for(int i =0;  i<16;i++){
				if(Priest[index,i]==itemId){
					return PriestCost[index,i];
				}
			}
			break;
		case 6:
			for(int i = 0;  i<Archers.GetLength(1);i++){
				if(Archers[index,i]==itemId){
					return ArchersCost[index,i];
				}
			}
			break;
		default:
			break;
		}
		return -1;
	}
	
	/// <summary>
	/// Every branch of both switches only breaks, so isBuy is never changed and the method returns
	/// false for all camp and class codes.
	/// </summary>
	public static  bool  IsCanBuyItem(int itemId){
		int country = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		int Profession = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		bool  isBuy = false;
		switch(country){
		  
		case 1:
		case 2:
			break;
		case 3:
		case 4:
		case 5:
		case 6:
			switch(Profession){
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;				
			case 5:
				break;		
			case 6:
				break;
			default:
				break;
			}
			break;
		case 7:
		case 8:
		case 9:
		case 10:
				switch(Profession){
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;				
				case 5:
					break;		
				case 6:
					break;
				default:
					break;
				}
			break;
		case 11:
		case 12:
		case 13:
		case 14:
				switch(Profession){
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					break;				
				case 5:
					break;		
				case 6:
					break;
				default:
					break;
				}
			break;
		case 15:
			break;
		default:
			break;
		}
		return isBuy;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The table has to exist before loadShengWangList calls Clear on it.
		_itemTable = new Hashtable();
		m_pStateMachine = new StateMachine<Repute>(this);
		// SetID runs before registration and before any CmdToServer call, which stamps ID() into
		// wMainCmdID.
		SetID(GlobalMacros.CHAR106);
		m_pStateMachine.SetGlobalStateState(Repute_Global.Instance()); 
		m_pStateMachine.SetCurrentState(Repute_Idle.Instance());		
		EntityManager.Instance().RegisterEntity(this);
		
		limits = new int[14];
		initValues = new int[14];
		
		// Reads DT_RpttnInf rows 1 to 14 one query at a time. A null reader stops the loop, so
		// every later slot keeps 0 for both its initial value and its cap. If a query returns
		// several rows, the last one read wins.
		for(int i =0; i<limits.Length;i++){
			string strSql ="SELECT  * FROM  DT_RpttnInf WHERE ID = '"+(i+1)+"'";
			SqliteDataReader reader = ClientSqllite.db.ExecuteQuery(strSql);
			if(null == reader){
				break;
			}
			while(reader.Read())
				{
					initValues[i] = reader.GetInt32(reader.GetOrdinal("InitialValue"));
					limits[i] = reader.GetInt32(reader.GetOrdinal("UpperLimit"));
				}
		}
		
		// When the panel's value changes, ShengWangPanelDel releases the screen lock.
		_ShengWangPanel.SetValueChangedDelegate(ShengWangPanelDel);
	}
	
	public void ShengWangPanelDel(IUIObject obj)
	{
		Debug.Log("声望完成移动了、。。。。。");
		closeScreenLock();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame advances the state machine. HandleMessage forwards telegrams into the same
		// machine.
		m_pStateMachine.SMUpdate();
	}
	
	public StateMachine<Repute> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		return m_pStateMachine.HandleMessage(telegram);
	}

	 /// <summary>
	 /// Sub-code 2 sends an empty payload. Sub-code 1 sends CMD_GR_ReputeType carrying ReputeId.
	 /// Any other code sends nothing. Both paths dispatch at once, with zero delay, to receiver
	 /// 1001 as TO_SEND_SERVER_4004, and the payload length is narrowed to ushort.
	 /// </summary>
	 public void CmdToServer(int m_wSubCode)
    {
        switch (m_wSubCode)
        {
            case 2:
                {
                    byte[] pBuf = new byte[] { };
                    SystemPackage package = new SystemPackage();
                    package.state = GameDatas.sGameState;
                    package.wMainCmdID = (ushort)ID();
                    package.wSubCmdID = (ushort)m_wSubCode;
                    package.wDataSize = (ushort)pBuf.Length;
                    package.dataObj = pBuf;
                    MessageDispatcher.Instance().DispatchMessage(0.0f, ID(), 1001, (int)MsgType.TO_SEND_SERVER_4004, this, package);
                    break;
                }

            case 1:
                {
                    CMD_GR_ReputeType reputeType = new CMD_GR_ReputeType();
                    reputeType.dwReputeId = (uint)ReputeId;
                    byte[] pBuf = GameTools.StructToBytes(reputeType);
                    SystemPackage package = new SystemPackage();
                    package.state = GameDatas.sGameState;
                    package.wMainCmdID = (ushort)ID();
                    package.wSubCmdID = (ushort)m_wSubCode;
                    package.wDataSize = (ushort)pBuf.Length;
                    package.dataObj = pBuf;
                    MessageDispatcher.Instance().DispatchMessage(0.0f, ID(), 1001, (int)MsgType.TO_SEND_SERVER_4004, this, package);
                    break;
                }
        }
    }
	
	/// <summary>
	/// Clears the rows, the slot table and the buy panel before the rebuild; -1 is the cleared item
	/// id used for both the image and the attributes.
	/// </summary>
	public void loadShengWangList(){
		Debug.Log("loadShengWangList");
		_ShengWang_List.ClearList(true);
		_itemTable.Clear();
		_itemBuy.dwItemId = -1;
		_itemBuy._updateEquipAttribute.UpdateImage(-1);
		_itemBuy._updateEquipAttribute.UpdateAttribute(-1, -1,_itemBuy._SetContinatMul,true);
		// Unity runs a coroutine synchronously up to its first yield. So when LateUpdate and
		// ScrollListTo(0) run, at most the camp row has been added, and the remaining rows arrive
		// on later frames.
		StartCoroutine(initShengWangList());
		_ShengWang_List.LateUpdate();
		_ShengWang_List.ScrollListTo(0);
		
	}
	
	public void shuaxinShengWangList(){
		StartCoroutine(updateShengWangList());
	}
	
	//获取阵营 0 1 2
	public int GetCityNumber(){
		int country = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		int temp = -1;
		switch(country){
		case 1:
		case 2:
			temp = -1;
			break;
		case 3:
		case 4:
		case 5:
		case 6:
			temp = 0;
			break;
		case 7:
		case 8:
		case 9:
		case 10:
			temp = 1;
			break;
		case 11:
		case 12:
		case 13:
		case 14:
			temp = 2;
			break;
		case 15:
			break;
		}
		
		return temp;
	}
	
	/// <summary>
	/// Finds rows by position, not through _itemTable: slot 5 is read as the second-to-last entry
	/// and slot 6 as the last. For any other ReputeId, only the lock release at the end runs.
	/// </summary>
	public IEnumerator updateShengWangList(){
		int currentId = ReputeId;
		int currReput = -1;
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		UIListItemContainer prefabs = null;
		ShengWangItem item = null;
		switch(currentId){
		case 5:
			prefabs = _ShengWang_List.GetItem(_ShengWang_List.Count -2) as UIListItemContainer;
			item = prefabs.GetComponent<ShengWangItem>();
			// A saved value below the slot's initial value is raised to it, and the raised value
			// is written back as ushort so later reads agree.
			currReput = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[5];
			if(currReput < initValues[5]){
				currReput = initValues[5];
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[5]=(ushort)initValues[5];
			}
			
			item.itemButton.Data=5;
			item.itemButton.SetValueChangedDelegate(reputeDlegate);
			item.itemId = 5;
			item.gameObject.SetActiveRecursively(true);
			switch(occId){
			case 1:
				item.execItemSprite(5,Warrior,WarriorCost);
				break;
			case 2:
				item.execItemSprite(5,Boxer,BoxerCost);
				break;
			case 3:
				item.execItemSprite(5,Sages,SagesCost);
				break;
			case 4:
				item.execItemSprite(5,Physician,PhysicianCost);
				break;
			case 5:
				item.execItemSprite(5,Priest,PriestCost);
				break;
			case 6:
				item.execItemSprite(5,Archers,ArchersCost);
				break;
			}
			item.itemText.Text =currReput+"/"+limits[5];
			// Yielding the list only waits one frame; the coroutine then ends the switch and
			// releases the screen lock.
			yield return _ShengWang_List;
			break;
		case 6:
			Debug.Log("############################# ");
			prefabs = _ShengWang_List.GetItem(_ShengWang_List.Count -1) as UIListItemContainer;
			item = prefabs.GetComponent<ShengWangItem>();
			currReput = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[6];
			if(currReput < initValues[6]){
				currReput = initValues[6];
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[6]=(ushort)initValues[6];
			}
			item.itemButton.Data=6;
			item.itemButton.SetValueChangedDelegate(reputeDlegate);
			item.itemId = 6;
			item.gameObject.SetActiveRecursively(true);
			switch(occId){
			case 1:
				item.execItemSprite(6,Warrior,WarriorCost);
				break;
			case 2:
				item.execItemSprite(6,Boxer,BoxerCost);
				break;
			case 3:
				item.execItemSprite(6,Sages,SagesCost);
				break;
			case 4:
				item.execItemSprite(6,Physician,PhysicianCost);
				break;
			case 5:
				item.execItemSprite(6,Priest,PriestCost);
				break;
			case 6:
				item.execItemSprite(6,Archers,ArchersCost);
				break;
			}
			
			item.itemText.Text =currReput+"/"+limits[6];
			// Only the slot 6 branch redraws the bar; the slot 5 branch updates its sprites and
			// text only.
			item.execBar();
			yield return _ShengWang_List;
			break;
		}
		closeScreenLock();
	}
	
	/// <summary>
	/// Adds the camp row first and then slots 3 to 6. Camp codes 3 to 6 give slot 0, 7 to 10 give
	/// slot 1, and 11 to 14 give slot 2. Codes 1, 2 and 15 add no camp row.
	/// </summary>
	public IEnumerator initShengWangList(){
		 
		int country = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		switch(country){	
		case 1:
			break;
		case 2:
			break;
		case 3:
		case 4:
		case 5:
		case 6:
			GameObject weiGuoPrefab = null;
			// Classes 1, 2 and 5, which use the 16-column tables, get the three-part prefab.
			// Classes 3, 4 and 6, which use the 8-column tables, get the two-part prefab. The same
			// split recurs for every row below.
			switch(occId){
			case 1:
			case 2:
			case 5:
				weiGuoPrefab = Instantiate(_ShengWang_Prefab_Three, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			case 3:
			case 4:
			case 6:
				weiGuoPrefab = Instantiate(_ShengWang_Prefab_Two, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			}
			ShengWangItem weiGuoItem = weiGuoPrefab.GetComponent<ShengWangItem>();
			weiGuoItem.itemButton.Data=0;
			weiGuoItem.itemId = 0;
			weiGuoItem.itemButton.SetValueChangedDelegate(reputeDlegate);
			weiGuoItem.gameObject.SetActiveRecursively(true);
			switch(occId){
			case 1:
				weiGuoItem.execItemSprite(0,Warrior,WarriorCost);
				break;
			case 2:
				weiGuoItem.execItemSprite(0,Boxer,BoxerCost);
				break;
			case 3:
				weiGuoItem.execItemSprite(0,Sages,SagesCost);
				break;
			case 4:
				weiGuoItem.execItemSprite(0,Physician,PhysicianCost);
				break;
			case 5:
				weiGuoItem.execItemSprite(0,Priest,PriestCost);
				break;
			case 6:
				weiGuoItem.execItemSprite(0,Archers,ArchersCost);
				break;
			}
			int weiGuoReput = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[0];
			// The same floor-and-write-back as in updateShengWangList, applied to the camp slot.
			if(weiGuoReput < initValues[0]){
				weiGuoReput = initValues[0];
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[0] = (ushort)initValues[0];
			}
			weiGuoItem.itemText.Text = weiGuoReput+"/"+limits[0];
			weiGuoItem.execBar();
			// The slot table and the scroll list are filled in the same order, so list positions
			// follow slot order.
			_itemTable.Add(0,weiGuoItem);
			_ShengWang_List.AddItem(weiGuoPrefab);
			yield return _ShengWang_List;
			break;
		case 7:
		case 8:
		case 9:
		case 10:
			GameObject shuGuoPrefab = null;
			switch(occId){
			case 1:
			case 2:
			case 5:
				shuGuoPrefab = Instantiate(_ShengWang_Prefab_Three, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			case 3:
			case 4:
			case 6:
				shuGuoPrefab = Instantiate(_ShengWang_Prefab_Two, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			}
			ShengWangItem shuGuoItem = shuGuoPrefab.GetComponent<ShengWangItem>();
			shuGuoItem.itemButton.Data=1;
			shuGuoItem.itemId = 1;
			shuGuoItem.itemButton.SetValueChangedDelegate(reputeDlegate);
			shuGuoItem.gameObject.SetActiveRecursively(true);
			switch(occId){
			case 1:
				shuGuoItem.execItemSprite(1,Warrior,WarriorCost);
				break;
			case 2:
				shuGuoItem.execItemSprite(1,Boxer,BoxerCost);
				break;
			case 3:
				shuGuoItem.execItemSprite(1,Sages,SagesCost);
				break;
			case 4:
				shuGuoItem.execItemSprite(1,Physician,PhysicianCost);
				break;
			case 5:
				shuGuoItem.execItemSprite(1,Priest,PriestCost);
				break;
			case 6:
				shuGuoItem.execItemSprite(1,Archers,ArchersCost);
				break;
			}
			int shuGuoReput = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[1];
			if(shuGuoReput < initValues[1]){
				shuGuoReput = initValues[1];
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[1] = (ushort)initValues[1];
			}
			shuGuoItem.itemText.Text = shuGuoReput+"/"+limits[1];
			shuGuoItem.execBar();
			_itemTable.Add(1,shuGuoItem);
			_ShengWang_List.AddItem(shuGuoPrefab);
			yield return _ShengWang_List;
			break;
		case 11:
		case 12:
		case 13:
		case 14:
			GameObject wuGuoPrefab = null;
			switch(occId){
			case 1:
			case 2:
			case 5:
				wuGuoPrefab = Instantiate(_ShengWang_Prefab_Three, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			case 3:
			case 4:
			case 6:
				wuGuoPrefab = Instantiate(_ShengWang_Prefab_Two, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			}
			ShengWangItem wuGuoItem = wuGuoPrefab.GetComponent<ShengWangItem>();
			wuGuoItem.itemButton.Data=2;
			wuGuoItem.itemId = 2;
			wuGuoItem.itemButton.SetValueChangedDelegate(reputeDlegate);
			wuGuoItem.gameObject.SetActiveRecursively(true);
			switch(occId){
			case 1:
				wuGuoItem.execItemSprite(2,Warrior,WarriorCost);
				break;
			case 2:
				wuGuoItem.execItemSprite(2,Boxer,BoxerCost);
				break;
			case 3:
				wuGuoItem.execItemSprite(2,Sages,SagesCost);
				break;
			case 4:
				wuGuoItem.execItemSprite(2,Physician,PhysicianCost);
				break;
			case 5:
				wuGuoItem.execItemSprite(2,Priest,PriestCost);
				break;
			case 6:
				wuGuoItem.execItemSprite(2,Archers,ArchersCost);
				break;
			}
			int wuGuoReput = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[2];
			if(wuGuoReput < initValues[2]){
				wuGuoReput = initValues[2];
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[2] = (ushort)initValues[2];
			}
			wuGuoItem.itemText.Text = wuGuoReput+"/"+limits[2];
			wuGuoItem.execBar();
			_itemTable.Add(2,wuGuoItem);
			_ShengWang_List.AddItem(wuGuoPrefab);
			yield return _ShengWang_List;
			break;
		case 15:
			break;
		}

		// Slots 3 to 6 are added in ascending order. This keeps slots 5 and 6 as the last two
		// entries when both are shown, which is what updateShengWangList relies on.
		for(int i = 3 ; i < 7 ; i++){
				
			//仙道酬勤 阵营声望小于6000的不显示
			if(i == 5){
				// When GetCityNumber returns -1, count stays 0. Camps 1, 2 and 15 therefore never
				// see slot 5. Example: camp 9 with reputeSave[1] = 5999 skips slot 5, while 6000
				// shows it.
				int Number = GetCityNumber();
				int count = 0;
				switch(Number){
				case 0:count = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[0];break;
				case 1:count = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[1];break;
				case 2:count = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[2];break;
				}
				if(country == 0 || count < 6000) continue;
			}
			
			GameObject prefab = null;
			switch(occId){
			case 1:
			case 2:
			case 5:
				prefab = Instantiate(_ShengWang_Prefab_Three, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			case 3:
			case 4:
			case 6:
				prefab = Instantiate(_ShengWang_Prefab_Two, Vector3.zero,Quaternion.identity) as GameObject;
				break;
			}
			ShengWangItem item = prefab.GetComponent<ShengWangItem>();
			item.itemButton.Data=i;
			item.itemButton.SetValueChangedDelegate(reputeDlegate);
			item.itemId = i;
			item.gameObject.SetActiveRecursively(true);
			switch(occId){
			case 1:
				item.execItemSprite(i,Warrior,WarriorCost);
				break;
			case 2:
				item.execItemSprite(i,Boxer,BoxerCost);
				break;
			case 3:
				item.execItemSprite(i,Sages,SagesCost);
				break;
			case 4:
				item.execItemSprite(i,Physician,PhysicianCost);
				break;
			case 5:
				item.execItemSprite(i,Priest,PriestCost);
				break;
			case 6:
				item.execItemSprite(i,Archers,ArchersCost);
				break;
			}
			// Indexes 3 to 6 read the saved value and the cap from the same slot number as the
			// row.
			int currReput = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[i];
			if(currReput < initValues[i]){
				currReput = initValues[i];
				GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave[i]=(ushort)initValues[i];
							}
			Debug.Log(" currReput "+ currReput +" "+ i);
			item.itemText.Text = currReput+"/"+limits[i];
			item.execBar();
			_itemTable.Add(i,item);
			_ShengWang_List.AddItem(prefab);
			yield return _ShengWang_List;
		}
		
		// Runs only after every row has been added. It turns rendering on for slots 5 and 6 and
		// off for all other rows, including the camp row.
		for(int i=0; i < _ShengWang_List.Count ; i++){
			UIListItemContainer con = _ShengWang_List.GetItem(i) as UIListItemContainer;
			ShengWangItem item = con.GetComponent<ShengWangItem>();
			if(item.itemId == 5 || item.itemId ==6){
				item.setIsRender(true);
			}
			else{
				item.setIsRender(false);
			}
		}
		
		// Mode 0 uses the forward navigation messages and mode 2 uses the back messages. In both,
		// _DissMiss is closed before _BringIn opens, and both come from the last initNavigation
		// call.
		switch(delegateType)
        	{
		case 0:
		    ViewNavigation(NAVIGATION_MESSAGE.PANEL_NAV_CLOSE, _DissMiss);
            ViewNavigation(NAVIGATION_MESSAGE.PANEL_NAV_OPEN, _BringIn);
			break;
		case 2:
		    ViewNavigation(NAVIGATION_MESSAGE.PANEL_NAVBACK_CLOSE, _DissMiss);
            ViewNavigation(NAVIGATION_MESSAGE.PANEL_NAVBACK_OPEN, _BringIn);
			break;
		}
	}
	
	/// <summary>
	/// Data holds the slot index assigned in initShengWangList. Only slots 5 and 6 store ReputeId
	/// and move the state machine to Repute_Send; every other slot only logs.
	/// </summary>
	public void reputeDlegate(IUIObject obj)
	{
		UIButton item = obj as UIButton;
		UpdataeGameAudio(MUSIC.MUS313);
		int clinkId = (int)item.Data;
			
		switch (clinkId)
			{
			case 2:
				Debug.Log("1吴国");
			break;
			case 0:
				Debug.Log("2魏国");
			break;
			case 1:
				Debug.Log("3蜀国");
			break;
			case 4:
				Debug.Log("4西域");
			break;
			case 5:
				ReputeId = clinkId;
				GetFSM().ChangeState(Repute_Send.Instance());
				Debug.Log("5仙道酬勤");
			break;
			case 6:
				ReputeId = clinkId;
				GetFSM().ChangeState(Repute_Send.Instance());
				Debug.Log("6隐蔽居室");
			break;
			case 3:
				Debug.Log("7皇族守卫");
			break;
			
			}
		}
	
	
	
	#region	背包进入
	public void ReputeSaveDelegate(IUIObject obj)
	{
		UpdataeGameAudio(MUSIC.MUS313);
		Debug.Log("_itemSave. cmd_gr_ItemInf Navigation ");
		// With no item info loaded, only the money refresh and the radio setup run, and no request
		// is sent. Otherwise Navigation builds the panel arrays and sends sub-code 2.
		if(null == _itemSave.cmd_gr_ItemInf){
			_itemSave.itemUpdateMoney();
			ViewInitRadio(NAVIGATION_MESSAGE.PANEL_NAV_RADIO,PANEL_MGR_TYPE.PNLMGRT_REPUTE);
			delegateType = 0;
		}else{
			ViewInitRadio(NAVIGATION_MESSAGE.PANEL_NAV_RADIO,PANEL_MGR_TYPE.PNLMGRT_REPUTE);
			delegateType = 0;
			Navigation();
		}
	}
	
	public void ReputeSaveRadioDelegate(IUIObject obj)
	{
		UpdataeGameAudio(MUSIC.MUS313);
		Debug.Log("_itemSave. cmd_gr_ItemInf  NavigationBack");
		if(null == _itemSave.cmd_gr_ItemInf){
			_itemSave.itemUpdateMoney();
			delegateType = 2;
		}else{
			// Only a radio button that becomes selected (Value true) triggers the back navigation;
			// deselecting does nothing.
			UIRadioBtn myButton = obj as UIRadioBtn;
			if (myButton.Value)
			{
				delegateType = 2;
				NavigationBack();
			}
		}
	}
	
	/// <summary>
	/// The panel arrays are built first, so they are ready when the list coroutine later reads
	/// _DissMiss and _BringIn.
	/// </summary>
	public void NavigationBack()
	{
		initNavigationBackArray();
		CmdToServer(2);
	}
	
	public void Navigation()
	{
		initNavigationArray();
		CmdToServer(2);
	}
	
	/// <summary>
	/// Each call replaces all three dictionaries, each with a single key 0. The forward path
	/// dismisses one panel, while the back variant below dismisses three. Both bring in the same
	/// four panels and use the same back target.
	/// </summary>
	public void initNavigationArray()
    {
        BringInPkg = new int [] { (int)PANEL_MGR_TYPE.PNLMGRT_REPUTE, (int)PANEL_MGR_TYPE.PNLMGRT_WINGET, (int)PANEL_MGR_TYPE.PNLMGRT_TOP0101, (int)PANEL_MGR_TYPE.PNLMGRT_BROADCAST0202};
        DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.PNLMGRT_HROLE0001 };           
        BringInBackPgk = new int[] { (int)PANEL_MGR_TYPE.PNLMGRT_MAIN };

        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
	
	public void initNavigationBackArray()
    {
        BringInPkg = new int [] { (int)PANEL_MGR_TYPE.PNLMGRT_REPUTE, (int)PANEL_MGR_TYPE.PNLMGRT_WINGET, (int)PANEL_MGR_TYPE.PNLMGRT_TOP0101, (int)PANEL_MGR_TYPE.PNLMGRT_BROADCAST0202};
        DissMissPkg = new int[] { (int)PANEL_MGR_TYPE.PNLMGRT_HROLE0105, (int)PANEL_MGR_TYPE.PNLMGRT_HROLE0106, (int)PANEL_MGR_TYPE.PNLMGRT_FORWARDRECORD8 };           
        BringInBackPgk = new int[] { (int)PANEL_MGR_TYPE.PNLMGRT_MAIN };

        _BringIn = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringIn.Add(0, BringInPkg);
        _DissMiss = new System.Collections.Generic.Dictionary<int, int[]>();
        _DissMiss.Add(0, DissMissPkg);

        _BringInBack = new System.Collections.Generic.Dictionary<int, int[]>();
        _BringInBack.Add(0, BringInBackPgk);
    }
	#endregion
}
