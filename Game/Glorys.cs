/*
 * Builds and refreshes a grid of rank reward items in a scroll list, with one row per rank level
 * and one of six static id tables chosen by the player's occupation code. ViewUpdateGlorys is the
 * entry point: on an empty list it runs the createTable coroutine to instantiate rows, otherwise
 * UpdataTable refills the existing ones. Both builders grey out rows above the player's government
 * level and check the top-left cell. Pressing a cell routes through selectItemDelegate, which
 * pushes the id to the buy and attribute panels and shows the rank title for the row found by
 * GetItemIndex. GlorysSaveRadioDelegate opens a screen lock and navigates, and any value change on
 * _GlorysPanel closes that lock again.
 */
using UnityEngine;
using System.Collections;

public class Glorys : BaseGameEntity{
	public SetContinatMul	  		_SetContinatMul;       				/** 加载乘数 */
	public UIScrollList 			_scrollList; 	      				/** 滚动容器  List */
	public GameObject 				itemObj;   		      				/** Item */
	/// <summary>
	/// Both table builders overwrite this with 23, the row count of every occupation table, so an
	/// inspector value has no effect once a table is built.
	/// </summary>
	public int 						count;	 						/** 一行Item个数 */
	[HideInInspector]	public	int 		_slelect_itemPos;			/** ItemPosition */
	/// <summary>
	/// Holds the id of the selected cell. It is -1 when nothing is selected or an empty cell was
	/// picked, and it is set to the top-left id whenever a table is built.
	/// </summary>
	[HideInInspector]	public	int 		_slelect_itemId;			/** itemId */
	public	ItemBy 					_itemby; 							// UnionTest/Item/ItemDetailPanel/BuyLadel/ItemBy
	public UpdateEquipAttribute 	_EquipAttribute;					// /Attribute	
	public SpriteText 				_text;								// 等级显示文本
	public GovmentSave				_GovmentSave;						// 官爵等级信息
	public bool 					DynamicLoad = false;				// 动态载入对象
	public UIPanel					_GlorysPanel; 						// _GlorysPanel
	void Start()
	{
		// Registered once at start, so every value change of the panel releases the screen lock
		// taken in GlorysSaveRadioDelegate.
		this._GlorysPanel.SetValueChangedDelegate(GlorysPanelDel);
	}
	public void GlorysPanelDel( IUIObject obj )
	{
		closeScreenLock();
	}
	
	
		
	/// <summary>
	/// Each occupation table has 23 rows by 4 columns, and a 0 marks an empty cell. The row index
	/// is the rank level at which the row unlocks. Rows 0 to 8 hold one id, and from row 9 on the
	/// rows alternate between three and four ids. GetItemIndex maps an id back to its row, so each
	/// id must be unique within its table.
	/// </summary>
	public static int[,] Warrior = new int[,]{
		{625,0,0,0},
		{626,0,0,0},
		{627,0,0,0},
		{628,0,0,0},
		{629,0,0,0},
		{630,0,0,0},
		{631,0,0,0},
		{632,0,0,0},
		{633,0,0,0},
		{115,271,427,0},
		{583,739,895,1051},
		{116,272,428,0},
		{584,740,896,1052},
		{117,273,429,0},
		{585,741,897,1053},
		{118,274,430,0},
		{586,742,898,1054},
		{119,275,431,0},
		{587,743,899,1055},
		{120,276,432,0},
		{588,744,900,1056},
		{121,277,433,0},
		{589,745,901,1057},
	};
			
	/// <summary>
	/// Same 23 by 4 layout as Warrior; it is read when the occupation code is 2.
	/// </summary>
	public static int[,] Boxer = new int[,]{
		{650,0,0,0},
		{651,0,0,0},
		{652,0,0,0},
		{653,0,0,0},
		{654,0,0,0},
		{655,0,0,0},
		{656,0,0,0},
		{657,0,0,0},
		{658,0,0,0},
		{122,278,434,0},
		{590,746,902,1058},
		{123,279,435,0},
		{591,747,903,1059},
		{124,280,436,0},
		{592,748,904,1060},
		{125,281,437,0},
		{593,749,905,1061},
		{126,282,438,0},
		{594,750,906,1062},
		{127,283,439,0},
		{595,751,907,1063},
		{128,284,440,0},
		{596,752,908,1064},	
	};
	public static int[,] Sages = new int[,]{
		{675,0,0,0},
		{676,0,0,0},
		{677,0,0,0},
		{678,0,0,0},
		{679,0,0,0},
		{680,0,0,0},
		{681,0,0,0},
		{682,0,0,0},
		{683,0,0,0},
		{129,285,441,0},
		{597,753,909,1065},
		{130,286,442,0},
		{598,754,910,1066},
		{131,287,443,0},
		{599,755,911,1067},
		{132,288,444,0},
		{600,756,912,1068},
		{133,289,445,0},
		{601,757,913,1069},
		{134,290,446,0},
		{602,758,914,1070},
		{135,291,447,0},
		{603,759,915,1071},	
	};
	public static int[,] Physician = new int[,]{
		{688,0,0,0},
		{689,0,0,0},
		{690,0,0,0},
		{691,0,0,0},
		{692,0,0,0},
		{693,0,0,0},
		{694,0,0,0},
		{695,0,0,0},
		{696,0,0,0},
		{136,292,448,0},
		{604,760,916,1072},
		{137,293,449,0},
		{605,761,917,1073},
		{138,294,450,0},
		{606,762,918,1074},
		{139,295,451,0},
		{607,763,919,1075},
		{140,296,452,0},
		{608,764,920,1076},
		{141,297,453,0},
		{609,765,921,1077},
		{142,298,454,0},
		{610,766,922,1078},	
	};
	public static int[,] Priest = new int[,]{
		{701,0,0,0},
		{702,0,0,0},
		{703,0,0,0},
		{704,0,0,0},
		{705,0,0,0},
		{706,0,0,0},
		{707,0,0,0},
		{708,0,0,0},
		{709,0,0,0},
		{143,299,455,0},
		{611,767,923,1079},
		{144,300,456,0},
		{612,768,924,1080},
		{145,301,457,0},
		{613,769,925,1081},
		{146,302,458,0},
		{614,770,926,1082},
		{147,303,459,0},
		{615,771,927,1083},
		{148,304,460,0},
		{616,772,928,1084},
		{149,305,461,0},
		{617,773,929,1085},
	};
	public static int[,] Archers = new int[,]{
		{726,0,0,0},
		{727,0,0,0},
		{728,0,0,0},
		{729,0,0,0},
		{730,0,0,0},
		{731,0,0,0},
		{732,0,0,0},
		{733,0,0,0},
		{734,0,0,0},
		{150,306,462,0},
		{618,774,930,1086},
		{151,307,463,0},
		{619,775,931,1087},
		{152,308,464,0},
		{620,776,932,1088},
		{153,309,465,0},
		{621,777,933,1089},
		{154,310,466,0},
		{622,778,934,1090},
		{155,311,467,0},
		{623,779,935,1091},
		{156,312,468,0},
		{624,780,936,1092},	
	};
	
	/**
	 * 根据ItemId 获取对应的 ItemPos 位置
	 * */
	public static int GetItemIndex( int itemId )
	{
		// Occupation codes 1 to 6 each pick one table; any other code skips the switch and returns
		// 0.
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;	// 职业
		int index = 0; // Item Id
		switch ( occId )
		{
			case 1: // 战士
				for ( int i = 0; i < 23; i++ )
				{
					for ( int j =0; j < 4; j++ )
					{
						if ( Warrior[i,j] == itemId ) // Match
						{
							index  = i;
							// The break leaves only the column loop, so scanning continues over
							// later rows and the last matching row wins; with unique ids this is
							// the only match. Example: 583 sits in row 10 of Warrior, so 10 is
							// returned. An id found in no row also returns 0, the same result as a
							// row-0 match.
							break;
						}
					}
				}
			break;			
			case 2: // 拳师
				for ( int i = 0; i < 23; i++ )
				{
					for ( int j =0; j < 4; j++ )
					{
						if ( Boxer[i,j] == itemId ) // Match
						{
							index  = i;
							break;
						}
					}
				}
			break;			
			case 3: // 术士
				for ( int i = 0; i < 23; i++ )
				{
					for ( int j =0; j < 4; j++ )
					{
						if ( Sages[i,j] == itemId ) // Match
						{
							index  = i;
							break;
						}
					}
				}
			break;			
			case 4: // 医师
				for ( int i = 0; i < 23; i++ )
				{
					for ( int j =0; j < 4; j++ )
					{
						if ( Physician[i,j] == itemId ) // Match
						{
							index  = i;
							break;
						}
					}
				}
			break;			
			case 5: // 祭祀
				for ( int i = 0; i < 23; i++ )
				{
					for ( int j =0; j < 4; j++ )
					{
						if (  Priest[i,j] == itemId ) // Match
						{
							index  = i;
							break;
						}
					}
				}
			break;			
			case 6: // 射手
				for ( int i = 0; i < 23; i++ )
				{
					for ( int j =0; j < 4; j++ )
					{
						if (  Archers[i,j] == itemId ) // Match
						{
							index  = i;
							break;
						}
					}
				}
			break;
		}
		
		return index;
	}
	
	/**
	 * 更新scrollList 显示,data
	 * */
	public IEnumerator UpdataTable()
	{
		Debug.LogWarning ("UpdataTable");
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;	// 职业
		// The list must already hold 23 items, each with at most 4 buttons, or the GetItem call or
		// the table lookup runs out of range.
		count = 23;
		int govmentLevel = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel; // 等级显示
		for ( int i = 0; i < count; i++ ) // X
		{
			UIListItemContainer con 	= ( UIListItemContainer )_scrollList.GetItem( i );
			wupinItem 			wpi		= ((Component)con).GetComponent< wupinItem >();
			for ( int j = 0; j < wpi.itemButtons.Length; j++ ) // Y
			{
				int tId = 0;
				switch ( occId )
				{
					case 1: // 战士
						tId = Warrior[i,j];
					break;
					case 2: // 拳师
						tId = Boxer[i,j];
					break;
					case 3: // 术士
						tId = Sages[i,j];
					break;
					case 4: // 医师
						tId = Physician[i,j];
					break;
					case 5: // 祭祀
						tId = Priest[i,j];
					break;
					case 6: // 射手
						tId = Archers[i,j];
					break;
				}
				// Each cell is reset to unchecked and hidden before it is refilled, so a reused
				// row keeps no earlier icon or selection.
				wpi.itemButtons[j].Value = false;
				wpi.setSpriteRender( j, false );
				int _itemId = tId;
				if ( _itemId != 0 )
				{
					wpi.itemButtons[j].Data = tId;				// 设置_itemId
					wpi.setSpriteRender( j, true );				// 设置显示
					wpi.setSpriteTexture( j, _itemId, 0 );		// 根据_itemId 获取对应数据库的文理名字
					// 判断当前等级是否满足
					if ( ( i <= govmentLevel ) || ( ( i >= 20 ) && ( govmentLevel >= 20 ) ) )
					{
						// Row i is unlocked when i is at most the government level, and rows 20 to
						// 22 unlock together once the level reaches 20. Example: level 5 shows
						// rows 0 to 5 white and rows 6 to 22 grey; level 20 shows every row white.
						wpi.SetSpriteColor( j, new Color( 1f, 1f, 1f,1f) );
					}
					else
					{
						wpi.SetSpriteColor( j, Color.grey );
					}
					wpi.itemButtons[j].SetValueChangedDelegate( selectItemDelegate );
				}
				else
				{
					wpi.itemButtons[j].controlIsEnabled = false;
					wpi.itemButtons[j].Color		= Color.clear;
					// Empty cells are disabled and made transparent, and their Data of -1 is the
					// value selectItemDelegate treats as no item.
					wpi.itemButtons[j].Data			= -1;
					wpi.itemButtons[j].SetValueChangedDelegate( selectItemDelegate );
				}
				
				// The top-left cell is checked by default and its id is recorded as the selection;
				// its delegate was attached earlier in the same pass.
				if ( ( j == 0 ) && ( i == 0 ) ) // x y 等于 0 0 时执行
				{
					Debug.LogWarning("GameTools.AutoTap" + j + " "+i +" "+ tId );
					_slelect_itemId = tId;
					wpi.itemButtons[j].Value = true;
					
				}
			}
		}
		_scrollList.RepositionItems();
		// Yielding an object that is not a yield instruction resumes the coroutine on the next
		// frame, so the scroll to the top runs one frame after RepositionItems.
		yield return _scrollList;
		_scrollList.ScrollListTo( 0 );	// 位置调整	
	}
	
	/**
	 * 更新scrollList 显示,item
	 * */
	public IEnumerator createTable()
	{
		Debug.LogWarning ("createTable");
		// 文本信息置空
		_text.Text = "";
		
			
		// The attribute view is cleared with -1 ids before rebuilding, since the selection is
		// reset to -1 just below.
		_EquipAttribute.UpdateImage( -1 ); // 图片载入
		_EquipAttribute.UpdateAttribute( -1, -1, _SetContinatMul, true ); // 属性加载
		_slelect_itemId = -1; // 当前选中为空
		int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;	// 职业
		count = 23;
		int govmentLevel = GameDatas.tServerUserData.c_gr_govmentsave.cbGovLevel; // 等级显示
		// The list is emptied before 23 new rows are instantiated from itemObj, so a repeated call
		// does not add rows on top of old ones.
		_scrollList.ClearList( true ); // ClearList
		for ( int i = 0; i < count; i++ ) // X
		{
			GameObject obj = (GameObject)Instantiate( itemObj, new Vector3( 0, 0, -400 ), Quaternion.identity ) ;
			// The coroutine waits a frame after each instantiation before adding the row, so
			// building the table spreads over at least 23 frames.
			yield return obj;
			_scrollList.AddItem( obj ); // Add Js
			wupinItem wpi = obj.GetComponent< wupinItem >();
			for ( int j = 0; j < wpi.itemButtons.Length; j++ ) // Y
			{
				int tId = 0;
				switch ( occId )
				{
					case 1: // 战士
						tId = Warrior[i,j];
					break;
					case 2: // 拳师
						tId = Boxer[i,j];
					break;
					case 3: // 术士
						tId = Sages[i,j];
					break;
					case 4: // 医师
						tId = Physician[i,j];
					break;
					case 5: // 祭祀
						tId = Priest[i,j];
					break;
					case 6: // 射手
						tId = Archers[i,j];
					break;
				}
				wpi.itemButtons[j].Data = tId;	
				wpi.itemButtons[j].Value = false;
				wpi.setSpriteRender( j, false );
				int _itemId = tId;
				if ( _itemId != 0 )
				{
					wpi.itemButtons[j].Data = tId;				// 设置_itemId
					wpi.setSpriteRender( j, true );				// 设置显示
					wpi.setSpriteTexture( j, _itemId, 0 );		// 根据_itemId 获取对应数据库的文理名字
					// 判断当前等级是否满足
					if ( ( i <= govmentLevel ) || ( ( i >= 20 ) && ( govmentLevel >= 20 ) ) )
					{
						wpi.SetSpriteColor( j, new Color( 1f, 1f, 1f,1f) );
					}
					else
					{
						wpi.SetSpriteColor( j, Color.grey );
					}
					
					wpi.itemButtons[j].SetValueChangedDelegate( selectItemDelegate );
				}
				else
				{
					wpi.itemButtons[j].controlIsEnabled = false;
					wpi.itemButtons[j].Color		= Color.clear;
					wpi.itemButtons[j].Data			= -1;
					wpi.itemButtons[j].SetValueChangedDelegate( selectItemDelegate );
				}
				
				if ( ( j == 0 ) && ( i == 0 ) ) // x y 等于 0 0 时执行
				{
					_slelect_itemId = tId;
					wpi.itemButtons[j].Value = true;
				}
			}
		}
		
		_scrollList.RepositionItems();
		yield return _scrollList;
		_scrollList.ScrollListTo( 0 );	// 位置调整
	}
	
	
	
	/**
	 * 视图 刷新 更新数据
	 * */
	public void ViewUpdateGlorys()
	{
		// The selection is cleared both in the buy panel and in this class before either builder
		// runs; the builder then selects the top-left cell.
		_itemby.dwItemId = -1 ;	// 默认选择删除项目
		_slelect_itemId	= -1;
		// An empty list means the rows were never built, so createTable instantiates them.
		// Otherwise the existing rows are refilled, and the text and attribute view are cleared
		// here, just as createTable clears them itself.
		if ( _scrollList.Count == 0 ) // 第一次加载
		{
			StartCoroutine( createTable() );
		}
		else
		{
			// 文本信息置空
			_text.Text = "";
			
			_EquipAttribute.UpdateImage( -1 ); // 图片载入
			_EquipAttribute.UpdateAttribute( -1, -1, _SetContinatMul, true ); // 属性加载
			StartCoroutine( UpdataTable() );
		}
	}
	
	
	/**
	 * 选择Item CallBack
	 * */
	public void selectItemDelegate( IUIObject obj)
	{
		UIRadioBtn button = ( UIRadioBtn )obj;
		// Only a change to the checked state is handled.
		if ( button.Value )
		{
			GameTools.DoAnimation( button.gameObject , 1f, 0f);						
			// Data holds the boxed int set by the table builders, either a table id or -1.
			_slelect_itemId				= ( int )button.Data;
			_itemby.dwItemId 			= _slelect_itemId;
			_EquipAttribute.UpdateAttribute( _slelect_itemId, -1, _SetContinatMul, true );
			_EquipAttribute.UpdateImage( _slelect_itemId ); // 图片载入
			// For -1 the panels were already updated above with that id, so returning here only
			// skips the title text.
			if ( _slelect_itemId == -1 )
				return ;
			
			string str = string.Empty;
			// The row index picks the rank title, and rows 20 to 22 share one title, matching the
			// shared unlock at level 20 in the builders. Example: id 583 for a Warrior gives row
			// 10 and that row's title.
			int itemPos = GetItemIndex( _slelect_itemId );
			Debug.Log ( "ID:[" + _slelect_itemId + "] = " + itemPos );
			switch ( itemPos )
			{
				case 0:
					str = "无";
				break;
				case 1:
					str = "公士";
				break;
				case 2:
					str = "上造";
				break;
				case 3:
					str = "簪袅";
				break;
				case 4:
					str = "不更";
				break;
				case 5:
					str = "大夫";
				break;
				case 6:
					str = "官大夫";
				break;
				case 7:
					str = "公大夫";
				break;
				case 8:
					str = "公乘";
				break;
				case 9:
					str = "五大夫";
				break;
				case 10:
					str = "左庶长";
				break;
				case 11:
					str = "右庶长";
				break;
				case 12:
					str = "左更";
				break;
				case 13:
					str = "中更";
				break;
				case 14:
					str = "右更";
				break;
				case 15:
					str = "少上造";
				break;
				case 16:
					str = "大上造";
				break;
				case 17:
					str = "驷车";
				break;
				case 18:
					str = "大庶长";
				break;
				case 19:
					str = "关内侯";
				break;
				case 20:
					str = "彻侯";
				break;
				case 21:
					str = "彻侯";
				break;
				case 22:
					str= "彻侯";
				break;
			}
			_text.Text	= str;
		}
	}
	
	public void ViewUpdateGlorysSave()
	{
		ViewUpdateGlorys();
	}
	
	public void GlorysSaveRadioDelegate( IUIObject obj )
	{		
		UIRadioBtn button = ( UIRadioBtn )obj;
		if ( button.Value )
		{ 
			// The lock is opened before navigating and released by GlorysPanelDel when the panel's
			// value changes.
			base.openScreenLock();
			Navigation();
		}
	}
	
	public void Navigation()
	{
		// Without a cached government save command, delegateType is set to 6 before NavigationBack
		// is called on _GovmentSave; otherwise navigation runs here.
		if ( _GovmentSave._cmd_gr_GovmentSave == null )
		{
			_GovmentSave.delegateType = 6;
			_GovmentSave.NavigationBack();
		}
		else
		{
			// This must run first, because it creates the dictionaries passed to ViewNavigation
			// just below.
			initNavigationArray();
			base.UpdataViewItem( NAVIGATION_MESSAGE.UPDATE_VIEW_ITEM, new int[]{ 54 } );
			base.ViewNavigation ( NAVIGATION_MESSAGE.VIEW_DISMISS_PGK, _DissMiss );
			base.ViewNavigation ( NAVIGATION_MESSAGE.VIEW_BRINGIN_PKG, _BringIn );
		}
	}
	
	public void initNavigationArray()
	{
		// Every call replaces the inherited arrays and dictionaries with new ones, and each
		// dictionary holds a single entry under key 0.
		BringInPkg	 	= new int[4]{  54, 14, 11, 13 };
		DissMissPkg		= new int[3]{  4, 5, 3 };		
		BringInBackPgk 	= new int[1] { 1 };
		_BringIn			= new System.Collections.Generic.Dictionary<int, int[]>();
		_BringIn.Add( 0, BringInPkg );
		_DissMiss			= new System.Collections.Generic.Dictionary<int, int[]>();
		_DissMiss.Add( 0, DissMissPkg );
		_BringInBack		= new System.Collections.Generic.Dictionary<int, int[]>();
		_BringInBack.Add( 0, BringInBackPgk );
	}	
}
