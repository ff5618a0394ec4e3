/*
 * Fills a row of radio buttons with reputation-exchange equipment and shows or hides the row's
 * button. execItemSprite picks a title texture and description text for a type from 0 to 6. It
 * then runs createEquip with that type as both the group and the row index. createEquip reads the
 * player's reputation for that row from the server data and looks up each item's image in the
 * local SQLite table. It tints each item by affordability and wires each button to the shared
 * ItemBy purchase callback. isRender is the flag that Update, setIsRender and OnEnable mirror onto
 * itemButton's active state.
 */
using UnityEngine;
using System.Collections;
using Mono.Data.Sqlite;

public class ShengWangItem : MonoBehaviour {
	public UIButton itemButton;

	public UIProgressBar itemProgBar;

	public SimpleSprite itemName;

	public SpriteText itemText;

	public UIRadioBtn[] RadioButtons;

	public SimpleSprite[] Sprites;

	protected Texture2D texture;

	public bool isRender;

	public int itemId;

	public bool[] IsSpriteRender;

	public Color[] Colors;

	public SpriteText _spritetext;

	protected ItemBy _itemBuy;//购买物品方法

	// Use this for initialization
	void Start () {
		// Starts hidden; if isRender is already true, Update turns the button back on in the next
		// frame.
		itemButton.gameObject.active=false;

	}
	
	// Update is called once per frame
	void Update () {
		// Polls isRender every frame, so setting the field directly is enough to show or hide the
		// button. The active checks avoid re-activating the whole hierarchy every frame.
		if(isRender)
		{
			if(!itemButton.gameObject.active)
			{
				itemButton.gameObject.SetActiveRecursively(true);
			}
		}
		else
		{
			if(itemButton.gameObject.active)
			{
			itemButton.gameObject.SetActiveRecursively(false);
			}
		}
	
	}

	/// <summary>
	/// Sets the flag and applies it at once to the button and all its children, rather than waiting
	/// for the next Update.
	/// </summary>
	public void setIsRender(bool bl){

		isRender=bl;
		itemButton.gameObject.SetActiveRecursively(bl);
	}

	/// <summary>
	/// Reapplies isRender whenever the component is enabled; the null checks cover a button that
	/// was never assigned.
	/// </summary>
	public void OnEnable()   
	{
		if(isRender)
		{
			if(itemButton!=null){
			itemButton.gameObject.active=true;
			}
		}
		else
		{	if(itemButton!=null){
			itemButton.gameObject.active=false;
			}
		}
	}



	//根据声望id生成物品
	public IEnumerator createEquip(int Group,int index,int[,] EqIds,int[,] cost)
	{
		//玩家目前的声望量
		ushort[] ReputeSave = GameDatas.tServerUserData._cmd_gr_reputeInfoSave.reputeSave;

		// RadioButtons must not be longer than the second dimension of EqIds and cost, nor longer
		// than Sprites and Colors. index must also be valid in ReputeSave, or indexing throws.
		for (int i = 0; i < RadioButtons.Length; i++) {

				// Payload stored on the button for the purchase callback: row index, equipment id,
				// status code, cost, group.
				int[] delegateData=new int[5];
				delegateData[0]=index;
				delegateData[1]=EqIds[index,i];
				delegateData[2]=0;
				delegateData[3]=cost[index,i];
				delegateData[4]=Group;
				
				// Example: with ReputeSave[2] = 50 and cost[2,1] = 80, 50 < 80 gives status -111
				// and a grey sprite. A reputation of 80 or more gives -110.
				int crrReputCount=ReputeSave[index];

				//声望兑换换物品是否够
				if(crrReputCount<cost[index,i])
				{
					delegateData[2]=-111;//不能兑换
				}
				else
				{
					delegateData[2]=-110;
				}

				RadioButtons[i].Data=delegateData;

				// Puts every button of this row in group Group+13, e.g. 16 for group 3.
				RadioButtons[i].SetGroup(Group+13);

				// Found once and cached for later buttons and calls. A GameObject named MdmCode
				// with an ItemBy among its children must exist, or the delegate assignment below
				// hits a null reference.
				if(_itemBuy==null)
				{
					GameObject XieYiRoot = GameObject.Find("MdmCode");

					_itemBuy = XieYiRoot.GetComponentInChildren<ItemBy>();
				}

				Debug.Log("EqIds[i]"+EqIds[index,i]);
				// The id is spliced into the query text. If no row matches, the texture and tint
				// steps are skipped and the sprite keeps its previous look.
				SqliteDataReader reader
                  = ClientSqllite.db.ExecuteQuery("SELECT ImageId FROM DT_EqpmntInf WHERE ID= '"+EqIds[index,i]+"'");
				while(reader.Read())
				{
					int imageId = reader.GetInt32(reader.GetOrdinal("ImageId"));
				   
					Texture2D texture=Resources.Load("Equip/"+imageId) as Texture2D;
					
					Sprites[i].SetTexture(texture);
					
					// Keeps the sprite's colour from before the affordability tint is applied.
					Colors[i] = Sprites[i].color;
					
					if(crrReputCount<cost[index,i])
					{
						Sprites[i].Color=Color.grey;
					}
					else
					{
						Sprites[i].Color=new Color(154, 154, 154, 1);
					}
				}
				// An id of 0 marks an empty slot: it becomes invisible and unclickable, though it
				// still receives the delegate below.
				if(EqIds[index,i]==0)
				{
					Sprites[i].Color=Color.clear;
					RadioButtons[i].Color=Color.clear;
					RadioButtons[i].controlIsEnabled=false;
				}
				
				

				RadioButtons[i].SetValueChangedDelegate (_itemBuy.ShengWangBuyItemDelegate);//根据声望购买物品方法

		}
		// The whole loop runs before this single yield, so StartCoroutine finishes the setup
		// within the calling frame.
		yield return RadioButtons;
	}

	public void execItemSprite(int type,int[,] array,int[,] cost)
	{
		texture = null;
	
		// Each case passes the type as both group and row index. Any type outside 0 to 6 changes
		// nothing and leaves texture null.
		switch (type) {
			case 0:  
			{
			texture =Resources.Load("_View_ShengWang/WEI_GUO") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
				StartCoroutine(createEquip(0,0,array,cost));
				Debug.Log("2魏国Sprite");
				_spritetext.Text=string.Empty;

				_spritetext.Text="立誓效忠于魏国,名扬天下!试炼3个副本中,团队关卡+20;攻击一次敌对势力玩家+5";

			}
			break;
			case 1:
			{
			    texture =Resources.Load("_View_ShengWang/SHU_GUO") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
			    StartCoroutine(createEquip(1,1,array,cost));
				Debug.Log("3蜀国Sprite");
				_spritetext.Text=string.Empty;


				_spritetext.Text="忠于蜀国,平定四方!试炼3个副本中,团队关卡+20;攻击一次敌对势力玩家+5";
			}
			break;
			case 2:
			{
			    texture =Resources.Load("_View_ShengWang/WU_GUO") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
			    StartCoroutine(createEquip(2,2,array,cost));
				_spritetext.Text=string.Empty;

				Debug.Log("3吴国");

				_spritetext.Text="一统江东,号令天下!试炼3个副本中,团队关卡+20;攻击一次敌对势力玩家+5";
			}
			break;
			case 3:
			{
			    texture =Resources.Load("_View_ShengWang/HUANG_ZU_SHOU_WEI") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
				StartCoroutine(createEquip(3,3,array,cost));
				Debug.Log("7皇族守卫Sprite");
				_spritetext.Text=string.Empty;

				_spritetext.Text="一个誓死拥护皇族的卫队,铲除叛乱的异族,义气非凡.\n乌丸的叛乱及匈奴逆袭副本小关卡+3,团队关卡+30";
			}
			break;
			case 4:
			{
			    texture =Resources.Load("_View_ShengWang/XI_YU") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
				StartCoroutine(createEquip(4,4,array,cost));
				Debug.Log("4西域Sprite");
				_spritetext.Text=string.Empty;

				_spritetext.Text="西域地大物博,讨好他们,会获得丰厚的奖赏.\n南蛮沼泽副本小关卡+5,团队关卡+50";
			}
			break;
			case 5:
			{
			    texture =Resources.Load("_View_ShengWang/XIAN_DAO_CHOU_QIN") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
				StartCoroutine(createEquip(5,5,array,cost));
				Debug.Log("5仙道酬勤Sprite");
				_spritetext.Text=string.Empty;

				_spritetext.Text="邪恶精华(道具)[耗费1声望+100].\n邪恶漩涡副本团队关卡掉落.";
			}
			break;
			case 6:
			{
			    texture =Resources.Load("_View_ShengWang/YIN_BI_JU_SHIXI_YU") as Texture2D;
				itemName.renderer.material.mainTexture=texture;
				StartCoroutine(createEquip(6,6,array,cost));
				Debug.Log("6隐蔽居室Sprite");
				_spritetext.Text=string.Empty;
				_spritetext.Text="神人并非不问世事,只要你有足够的诚意……\n[#ffffff][耗费10000银币+100声望]";
			}
			break;
		}

	}

	/// <summary>
	/// Reads itemText as "current/max" and sets the bar to their ratio, e.g. "30/120" gives 0.25.
	/// Text without a slash or with non-numeric parts throws, and a max of 0 yields infinity or NaN
	/// from float division.
	/// </summary>
	public void execBar()
	{
		string[] s = itemText.Text.Split('/');
		float f1 = float.Parse(s[0]);
		float f2 = float.Parse(s[1]);
		itemProgBar.Value = f1/f2;
	}


}
