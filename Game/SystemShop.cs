/*
 * Builds and refreshes the system shop's scrolling item grid for the player's occupation, and
 * handles selection and navigation. Start fills one hard-coded id table per occupation and sets
 * count to the table length divided by four. createTable instantiates that many list items once,
 * and UpdateTable rewrites the existing ones. Both take ids four at a time and colour each slot by
 * IsBuyEquip's shop-level check. ViewUpdateShop clears the selection and chooses between the two
 * coroutines. selectItemDelegate hands the chosen id to ItemBy and the attribute panel, while
 * SystemShopDelegate takes a screen lock that SystemShopPanelDel later releases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class SystemShop : BaseGameEntity
{
	public UIPanel _SystemShopPanel;
	public SetContinatMul _SetContinatMul;

	//滑动列表
	public UIScrollList _scrollList = null; // The scroll list to use.
	public GameObject itemObj = null;
	/// <summary>
	/// Number of list items, each showing up to four ids. It stays 0 until Start or createTable
	/// sets it for occupations 1 to 6.
	/// </summary>
	public float count = 0;

	//选择卖出 
	[HideInInspector]
	public int _slelect_itemPos;

	[HideInInspector]
	public int _slelect_itemId;

	public ItemBy _itemby;

	//装配信息控制器，比较结果
	public UpdateEquipAttribute _EquipAttribute;


	/*种子*/
	public int[] Warrior;

	public int[] Boxer;

	public int[] Physician;

	public int[] Priest;

	public int[] Ssages;

	public int[] Archers;

	// Use this for initialization
	void Start()
	{
		// Each table is a flat list read four ids per list item, and 0 entries are blank slots.
		// Example: Warrior has 108 entries, so count is 27. The fourth button of item 2 reads
		// index 2*4+3 = 11 and gets 482.
		Warrior = new int[] 	{ 782, 2, 158, 470, 938,  314, 0, 0, 
								  794, 14, 170, 482, 950, 326, 0, 0, 
								  783, 3, 159, 471, 939,  315, 0, 0, 
								  795, 15, 171, 483, 951, 327, 0, 0, 
								  784, 4, 160, 472, 940,  316, 0, 0, 
								  796, 16, 172, 484, 952, 328, 0, 0, 
								  785, 5, 161, 473, 941,  317, 0, 0, 
							  	  797, 17, 173, 485, 953, 329, 0, 0, 
							  	  786, 6, 162, 474, 942,  318, 0, 0, 
							  	  798, 18, 174, 486, 954, 330, 0, 0, 
							  	  787, 799, 788, 800, 789, 801, 790, 802, 791, 803, 0, 0, 
							      1100, 1109, 1118, 1127, 1136, 1145, 1154, 0,
							      1101, 1110, 1119, 1128, 1137, 1146, 1155,0
		};


		Boxer = new int[] 		{ 807, 27, 183, 495, 963,  339, 0, 0, 
														819, 39, 195, 507, 975, 351, 0, 0, 
														808, 28, 184, 496, 964,  340, 0, 0, 
														820, 40, 196, 508, 976, 352, 0, 0, 
														809, 29, 185, 497, 965,  341, 0, 0, 
														821, 41, 197, 509, 977, 353, 0, 0, 
														810, 30, 186, 498, 966,  342, 0, 0, 
														822, 42, 198, 510, 978, 354, 0, 0, 
														811, 31, 187, 499, 967, 343, 0, 0, 
														823, 43, 199, 511, 979, 355, 0, 0, 
														812, 824, 813, 825, 814, 826, 815, 827, 816, 828, 0, 0, 
														1102, 1111, 1120, 1129, 1138, 1147, 1156, 0,
														1103, 1112, 1121, 1130, 1139, 1148, 1157, 0
		};


		Ssages = new int[] 		{ 832, 52, 208, 520, 988,  364, 0, 0, 
															833, 53, 209, 521, 989, 365, 0, 0, 
															834, 54, 210, 522, 990,  366, 0, 0, 
															835, 55, 211, 523, 991, 367, 0, 0, 
															836, 56, 212, 524, 992, 368, 0, 0, 
															837, 838, 839, 840, 841, 0, 0, 0, 
															1104, 1113, 1122, 1131, 1140, 1149, 1158, 0
		};


		Physician = new int[] 	{ 845, 65, 221, 377, 1001,  533, 0, 0, 
															846, 66, 222, 378, 1002, 534, 0, 0, 
															847, 67, 223, 379, 1003,  535, 0, 0, 
															848, 68, 224, 380, 1004, 536, 0, 0, 
															849, 69, 225, 381, 1005,  537, 0, 0, 
															850, 851, 852, 853, 854, 0, 0, 0, 
															1105, 1114, 1123, 1132, 1141, 1150, 1159, 0
		};


		Priest = new int[] 		{ 858, 78, 234, 546, 1014,  390, 0, 0, 
															870, 90, 246, 558, 1026, 402, 0, 0, 
															859, 79, 235, 547, 1015,  391, 0, 0, 
															871, 91, 247, 559, 1027, 403, 0, 0, 
															860, 80, 236, 548, 1016,  392, 0, 0, 
															872, 92, 248, 560, 1028, 404, 0, 0, 
															861, 81, 237, 549, 1017,  393, 0, 0, 
															873, 93, 249, 561, 1029, 405, 0, 0, 
															862, 82, 238, 550, 1018,  394, 0, 0, 
															874, 94, 250, 562, 1030, 406, 0, 0, 
															863, 875, 864, 876, 865, 877, 866, 878, 867, 879, 0, 0, 
															1106, 1115, 1124, 1133, 1142, 1151, 1160, 0,
															1107, 1116, 1125, 1134, 1143, 1152, 1161, 0
		};


		Archers = new int[] { 883, 103, 259, 415, 1039,   571, 0, 0, 
														  884, 104, 260, 416, 1040, 572, 0, 0, 
														  885, 105, 261, 417, 1041,  573, 0, 0, 
														  886, 106, 262, 418, 1042, 574, 0, 0, 
														  887, 107, 263, 419, 1043,  575, 0, 0, 
														  888, 889, 890, 891, 892, 0, 0, 0, 
															1108, 1117, 1126, 1135, 1144, 1153, 1162, 0
		};

		// Occupation 3 maps to Ssages and 4 to Physician; any value outside 1 to 6 leaves count at
		// 0. Rounding matters only when a length is not a multiple of four, and the surplus
		// buttons then get Data -1.
		int currOccpid = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		switch (currOccpid) {
			case 1:
				{
					count=Mathf.Round(Warrior.Length/4f);
				}
				break;
			case 2:
				{
					count=Mathf.Round(Boxer.Length/4f);
				}
				break;
			case 3:
				{
				count=Mathf.Round(Ssages.Length/4f);
				}
				break;
			case 4:
				{
				count=Mathf.Round(Physician.Length/4f);
				}
				break;
			case 5:
				{
				count=Mathf.Round(Priest.Length/4f);
				}
				break;
			case 6:
				{
				count=Mathf.Round(Archers.Length/4f);
				}
				break;
		}

		// Any value change on the panel releases the screen lock taken in SystemShopDelegate.
		_SystemShopPanel.SetValueChangedDelegate(SystemShopPanelDel);
	}

	public void SystemShopPanelDel(IUIObject  obj)
	{
		//解锁全屏触发器
		this.closeScreenLock();
	}

	//判断是否买得起此装备或道具
	public static bool IsBuyEquip(int itemId)
	{
		// Compares the player's shop level with the CharacterLevel column of the item's row. If
		// several rows match, the last one wins; if none match, the requirement stays 0 and any
		// nonzero id passes. Example: shop level 3 against a requirement of 5 returns false. Id 0
		// always returns false.
		bool isBuy = false;
	
 		SqliteDataReader reader
                    = ClientSqllite.db.ExecuteQuery("SELECT CharacterLevel FROM DT_EqpmntInf WHERE ID='"+itemId+"'");
		//读取玩家商店的等级
		int selfShoplevel = GameDatas.tServerUserData.c_gr_l.buildingInfo.cbShopLevel;
		int equipShopLevel = 0;
		while(reader.Read())
		{
			//装备要求的商店等级
			 equipShopLevel = reader.GetInt32(reader.GetOrdinal("CharacterLevel"));	

		}
		
		UnityEngine.Debug.Log(selfShoplevel+" %%%%%  "+equipShopLevel);
		
		if(selfShoplevel>=equipShopLevel && itemId !=0)
		{
			isBuy = true;
		}
		
		return isBuy;
	}


	//第一次初始化
	public IEnumerator createTable()
	{
		// Recomputes count if it is still 0, so this coroutine also works when it runs before
		// Start.
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		if(count<=0)
		{
			switch(occId) {
				case 1:
				{
					count=Mathf.Round(Warrior.Length/4f);
				}
				break;

				case 2:
				{
					count=Mathf.Round(Boxer.Length/4f);
				}
				break;
				case 3:
				{
				count=Mathf.Round(Ssages.Length/4f);
				}
				break;
				case 4:
				{
				count=Mathf.Round(Physician.Length/4f);
				}
				break;
				case 5:
				{
				count=Mathf.Round(Priest.Length/4f);
				}
				break;
				case 6:
				{
				count=Mathf.Round(Archers.Length/4f);
				}
				break;
			}
		}

		// Occupation 0 builds nothing and leaves the list as it is.
		if (occId != 0) {
			
			_EquipAttribute.UpdateImage(-1);
			_slelect_itemId=-1;
			
			// Items are created only while the list is empty; later refreshes go through
			// UpdateTable.
			if ( _scrollList.Count <= 0 ) { // There is nothing in the scroll list already so let's create the items.

				// Clear the list first.
				_scrollList.ClearList(true);
				for ( int i = 0; i < count; ++i ) {
					// Each item is spawned at z -400 and then yielded, so one list item is built
					// per frame.
					GameObject item = (GameObject)GameObject.Instantiate(itemObj, new Vector3(0.0f, 0.0f, -400.0f ), Quaternion.identity);
					yield return item;
					_scrollList.AddItem(item);

					wupinItem wpi = item.GetComponent<wupinItem>();
					for(int j=0;j<wpi.itemButtons.Length;j++)
					{
						// tId stays 0 for slots past the end of the table, which keeps their
						// sprite hidden below.
						int tId=0;
						
						switch (occId) {
							case 1:
								{
								Debug.LogWarning("Warrior.Length  ");
								// Slots past the table's end get Data -1, which selectItemDelegate
								// treats as no item.
								if(i*4+j>Warrior.Length-1)
								{
									 wpi.itemButtons[j].Data=-1;
								}
								else{
								 tId=Warrior[i*4+j];
								
								 wpi.itemButtons[j].Data=tId;
								 // Zero ids are hidden and disabled. Other ids are coloured by
								 // whether the player's shop level allows buying them.
								 if(tId==0){
									wpi.SetSpriteColor(j,Color.clear);
									wpi.itemButtons[j].SetColor(Color.clear);
									wpi.itemButtons[j].controlIsEnabled=false;
								}
								 else if(IsBuyEquip(tId)){
								 	wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
								 }
								 else{
								 wpi.SetSpriteColor(j,Color.gray);
								 }
								}
								}
								break;
							case 2:
								{
								if(i*4+j>Boxer.Length-1)
								{
									 wpi.itemButtons[j].Data=-1;
								}
								else{
								 tId=Boxer[i*4+j];
								
								 wpi.itemButtons[j].Data=tId;
								if(tId==0){
									wpi.SetSpriteColor(j,Color.clear);
									wpi.itemButtons[j].SetColor(Color.clear);
									wpi.itemButtons[j].controlIsEnabled=false;
								}
								 else if(IsBuyEquip(tId)){
								 	wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
								 }
								 else{
								 wpi.SetSpriteColor(j,Color.gray);
								 }
								 }
								}
								break;
							case 3:
								{
								if(i*4+j>Ssages.Length-1)
								{
									 wpi.itemButtons[j].Data=-1;
								}
								else{
								 tId=Ssages[i*4+j];
								
								 wpi.itemButtons[j].Data=tId;
								 if(tId==0){
									wpi.SetSpriteColor(j,Color.clear);
									wpi.itemButtons[j].SetColor(Color.clear);
									wpi.itemButtons[j].controlIsEnabled=false;
								}
								 else if(IsBuyEquip(tId)){
								 	wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
								 }
								 else{
								 wpi.SetSpriteColor(j,Color.gray);
								 }
								 }
								}
								break;
							case 4:
								{
								if(i*4+j>Physician.Length-1)
								{
									 wpi.itemButtons[j].Data=-1;
								}
								else{
								 tId=Physician[i*4+j];
								
								 wpi.itemButtons[j].Data=tId;
								 if(tId==0){
									wpi.SetSpriteColor(j,Color.clear);
									wpi.itemButtons[j].SetColor(Color.clear);
									wpi.itemButtons[j].controlIsEnabled=false;
								}
								 else if(IsBuyEquip(tId)){
								 	wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
								 }
								 else{
								 wpi.SetSpriteColor(j,Color.gray);
								 }
								 }
								}
								break;
							case 5:
								{
								if(i*4+j>Priest.Length-1)
								{
									 wpi.itemButtons[j].Data=-1;
								}
								else{
								 tId=Priest[i*4+j];
								
								 wpi.itemButtons[j].Data=tId;
								if(tId==0){
									wpi.SetSpriteColor(j,Color.clear);
									wpi.itemButtons[j].SetColor(Color.clear);
									wpi.itemButtons[j].controlIsEnabled=false;
								}
								 else if(IsBuyEquip(tId)){
								 	wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
								 }
								 else{
								 wpi.SetSpriteColor(j,Color.gray);
								 }
								 }
								}
								break;
							case 6:
								{
								if(i*4+j>Archers.Length-1)
								{
									 wpi.itemButtons[j].Data=-1;
								}
								else{
								 tId=Archers[i*4+j];
								
								 wpi.itemButtons[j].Data=tId;
								if(tId==0){
									wpi.SetSpriteColor(j,Color.clear);
									wpi.itemButtons[j].SetColor(Color.clear);
									wpi.itemButtons[j].controlIsEnabled=false;
								}
								 else if(IsBuyEquip(tId)){
								 	wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
								 }
								 else{
								 wpi.SetSpriteColor(j,Color.gray);
								 }
								 }
								}
								break;
						}
						
						// Hides the sprite first and shows it again, with its texture, only for a
						// nonzero id. Blank and padding slots therefore show no image.
						wpi.setSpriteRender(j,false);
						
						int _itemId=tId;
						if(_itemId!=0){
							wpi.setSpriteRender(j,true);
						
							wpi.setSpriteTexture(j,_itemId,0);
						}
						
						wpi.itemButtons[j].SetValueChangedDelegate(selectItemDelegate);

						// Tapping the first button of the first item selects it at once, so the
						// attribute panel and buy button start on a real slot.
						if(j==0&&i==0){
						GameTools.AutoTap(wpi.itemButtons[j]);					
								
						}
						
					}

				}

		}
		}

	}


	public IEnumerator UpdateTable()
	{
		
		// Returns to the top before rewriting the ids of the items already in the list.
		_scrollList.ScrollListTo(0);
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		for (int i = 0; i < _scrollList.Count; ++i) { 
			
			UIListItemContainer item = (UIListItemContainer)_scrollList.GetItem(i);
			// Yields once per item, spreading the refresh over frames.
			yield return item;
			
			wupinItem wpi = item.GetComponent<wupinItem>(); 
			
			for(int j=0;j<wpi.itemButtons.Length;j++)
			{
			
				//更新装备框
				wpi.setItemButtonsCloseState(j);
			
				
				int tId=0;
				switch (occId) {
					case 1:
					{
				 
						if(i*4+j>Warrior.Length-1)
						{
							 wpi.itemButtons[j].Data=-1;
						}
						else{
						 tId=Warrior[i*4+j];
						
						 wpi.itemButtons[j].Data=tId;
						
						if(j==0&&i==0){
							GameTools.AutoTap(wpi.itemButtons[j]);					
								
						}
						
						// Unlike createTable, this pass does not hide or disable zero ids.
						// IsBuyEquip returns false for them, so they turn grey.
						if(IsBuyEquip(tId)){
								wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
						 }
						 else{
						wpi.SetSpriteColor(j,Color.gray);
						}
						}
						
					}
					break;
					case 2:
					{
					if(i*4+j>Boxer.Length-1)
						{
							 wpi.itemButtons[j].Data=-1;
						}
						else{
						 tId=Boxer[i*4+j];
						
						 wpi.itemButtons[j].Data=tId;
							if(j==0&&i==0){
							GameTools.AutoTap(wpi.itemButtons[j]);					
									
							}
						
						if(IsBuyEquip(tId)){
								wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
						 }
						 else{
						wpi.SetSpriteColor(j,Color.gray);
						}
						}
	
					}
					break;
					case 3:
					{
					if(i*4+j>Ssages.Length-1)
						{
							 wpi.itemButtons[j].Data=-1;
						}
						else{
						 tId=Ssages[i*4+j];
						
						 wpi.itemButtons[j].Data=tId;
						
							if(j==0&&i==0){
							GameTools.AutoTap(wpi.itemButtons[j]);					
									
							}
						
						if(IsBuyEquip(tId)){
								wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
						 }
						 else{
						wpi.SetSpriteColor(j,Color.gray);
						}
						}
						
					}
					break;
					case 4:
					{
					if(i*4+j>Physician.Length-1)
						{
							 wpi.itemButtons[j].Data=-1;
						}
						else{
						 tId=Physician[i*4+j];
						
						 wpi.itemButtons[j].Data=tId;
						
						if(j==0&&i==0){
							GameTools.AutoTap(wpi.itemButtons[j]);					
								
						}
							
						if(IsBuyEquip(tId)){
								wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
						 }
						 else{
						wpi.SetSpriteColor(j,Color.gray);
						}
						
						}
						
					}
					break;
					case 5:
					{
					if(i*4+j>Priest.Length-1)
						{
							 wpi.itemButtons[j].Data=-1;
						}
						else{
						 tId=Priest[i*4+j];
						
						 wpi.itemButtons[j].Data=tId;
							if(j==0&&i==0){
							GameTools.AutoTap(wpi.itemButtons[j]);					
								
						}
						
						if(IsBuyEquip(tId)){
								wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
						 }
						 else{
						wpi.SetSpriteColor(j,Color.gray);
						}
						
						}
						
					}
					break;
					case 6:
					{
					if(i*4+j>Archers.Length-1)
						{
							 wpi.itemButtons[j].Data=-1;
						}
						else{
						 tId=Archers[i*4+j];
						
						 wpi.itemButtons[j].Data=tId;
							if(j==0&&i==0){
							GameTools.AutoTap(wpi.itemButtons[j]);					
								
						}
						if(IsBuyEquip(tId)){
								wpi.SetSpriteColor(j,new Color(124f,124f,124f,255f));
						 }
						 else{
						wpi.SetSpriteColor(j,Color.gray);
						}
						}
						
					}
					break;
				}
				
			
				if(j==0&&i==0){
					GameTools.AutoTap(wpi.itemButtons[j]);					
						
					}

			}
		}
	

		yield return _scrollList;
	}

	public void ViewUpdateShop()
	{
		// Clears the attribute panel, the image and the selection before the list is rebuilt or
		// refreshed.
		_EquipAttribute.UpdateImage(-1);

		_EquipAttribute.UpdateAttribute(-1, -1, _SetContinatMul, true);

		_slelect_itemId = -1;

		int occpid = GameDatas.tServerUserData.c_gr_l.cbOccupation;
		// Occupation 0 goes to createTable, which then builds nothing. A filled list with a
		// positive occupation is refreshed, and an empty list is built. A negative occupation with
		// a filled list matches no branch.
		if(occpid==0){
			StartCoroutine(createTable());
		}
		else if (_scrollList.Count > 0 && occpid>0 ) {
			StartCoroutine(UpdateTable());
		}
		else if(_scrollList.Count == 0 || occpid>0 ){
			StartCoroutine(createTable());
		}
	}


	//选择道具的回调
	public void selectItemDelegate(IUIObject obj)
	{
		UIRadioBtn ui = (UIRadioBtn)obj;
		
		// Radio buttons also fire when deselected; only the newly selected button is handled.
		if(ui.Value)
		{
		
		GameTools.DoAnimation(ui.gameObject, 1f, 0f);
		
		// Data must hold a boxed int, which both table builders set.
		_slelect_itemId=(int)ui.Data;
		
		_itemby.dwItemId=_slelect_itemId;
		
		// -1 marks a padding slot, so the buy button is hidden for it; any other id shows the
		// button.
		if(_slelect_itemId==-1){
			_itemby._Shop_Buy_Btn.gameObject.active=false;
		}
		else{
			
			_itemby._Shop_Buy_Btn.gameObject.active=true;
		}
		
		_EquipAttribute.UpdateAttribute(_slelect_itemId, -1, _SetContinatMul, true);
		_EquipAttribute.UpdateImage(_slelect_itemId);

		}
	}

	public void ViewUpdateShopSave()
	{
		ViewUpdateShop();
		
	}

	//訓練所の閉じるボタン(回调)
	public void SystemShopDelegate(IUIObject obj)
	{
		
		//开启全屏触发器
		this.openScreenLock();
		
		// The lock taken just above stays until SystemShopPanelDel releases it when the panel
		// changes.
		Navigation();
		
		
	}



	//导航
	public void Navigation()
	{
		// Must run first, because the two ViewNavigation calls read the dictionaries it builds.
		this.initNavigationArray();
		
		this.UpdataViewItem(NAVIGATION_MESSAGE.SHOW, new int[]{48});
		
		this.ViewNavigation(NAVIGATION_MESSAGE.DISSMISS, _DissMiss);
		
		this.ViewNavigation(NAVIGATION_MESSAGE.OPEN, _BringIn);
		
	}
	
	
	public void initNavigationArray()
	{
		// These fields are declared on the base class, and each call replaces them.
		BringInPkg=new int[2]{48,15};
		DissMissPkg=new int[2]{2,16};
		
		BringInBackPgk=new int[2]{1,16};
		
		// A fresh dictionary on each call keeps the Add of key 0 from throwing on a duplicate key
		// when navigation runs again.
		_BringIn=new Dictionary<int, int[]>();
		
		_BringIn.Add(0,BringInPkg);
		
		_DissMiss=new Dictionary<int, int[]>();
		
		_DissMiss.Add(0,DissMissPkg);
		
		_BringInBack=new Dictionary<int, int[]>();
		
		_BringInBack.Add(0,BringInBackPgk);
		
		

	}
}
