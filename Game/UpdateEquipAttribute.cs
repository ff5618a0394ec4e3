/*
 * Fills an equipment detail panel from rows of the DT_EqpmntInf table in the local SQLite
 * database, looked up by equipment ID. UpdateImage shows or hides the icon sprites and loads the
 * icon texture named by the row's ImageId. UpdateAttribute and createItemForClone build the same
 * panel content: slot, name, buy cost and conditions or sale price, requirements, stats, sockets
 * and description. UpdateAttribute joins all of it into one text item for mulAttribute's scroll
 * list, while createItemForClone sends each line to mulAttribute separately. Both read the
 * player's occupation, city and item list from GameDatas, check the Repute and Glorys tables for
 * purchase conditions, and use dAttribute to pick the owned item that supplies durability and
 * socket data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Data;
using Mono.Data.Sqlite;
/// <summary>
/// The public sprite and label fields are assigned from outside. UpdateImage only null-checks
/// _ImageSprite before touching the three decoration sprites and the three labels, so those must be
/// assigned whenever _ImageSprite is. The attribute methods write to _EquipPos, _EquipName and
/// _EquipDurability without any check.
/// </summary>
public class UpdateEquipAttribute : MonoBehaviour {
	public SimpleSprite _ImageSprite;
	public SpriteText _EquipName;
	public SpriteText _EquipDurability;
	public SpriteText _EquipPos ;
	//星道LV
	public SimpleSprite _EquipSpriteZ2;
	//龙魂LV
	public SimpleSprite _EquipSpriteZ1;
	//装备背景
	public SimpleSprite _EquipSpriteBg;
	//属性设置
	public UIListItem SpiteTextItem;

	/// <summary>
	/// The five name color tags are picked by the row's Quality column. Quality 0 selects Lv1, 1
	/// selects Lv2, and so on up to Quality 4 selecting Lv5. Every color string in this class is a
	/// "[#RRGGBB]" tag placed in front of the text it colors.
	/// </summary>
	private string NameColorLv1="[#999999]";
	private string NameColorLv2="[#00FF00]";
	private string NameColorLv3="[#3300FF]";
	private string NameColorLv4="[#FF00FF]";
	private string NameColorLv5="[#FF6600]";

	//装备部位
	private string PosColor="[#CC00FF]";
	//耐久度
	private string DurColor="[#567f00]";
	//购买条件 和 出售价格
	private string GainCostColor="[#567f00]";

	//职业限定
	private string ProfessionLimitNumColor="[#9a5624]";

	//角色等级
	private string CharacterLevelNumColor="[#9a5624]";

	//装备等级
	private string LevelNumColor="[#9a5624]";

	//力量插槽
	private string PowerTroughNumColor="[#FF3300]";

	//智力插槽
	private string BrainsTroughNumColor="[#FF3300]";

	//暴击插槽
	private string CriticalTroughNumColor="[#FF3300]";

	//敏捷插槽
	private string AgileTroughNumColor="[#FF3300]";

	//命中插槽
	private string HitTroughNumColor="[#FF3300]";

	//护甲插槽
	private string ArmorTroughNumColor="[#FF3300]";

	//躲闪插槽
	private string DodgeTroughNumColor="[#FF3300]";

	//续航插槽
	private string EnduranceTroughNumColor="[#FF3300]";

	//PVP强度插槽
	private string PVPStrenghtTroughNumColor="[#FF3300]";

	//PVP韧性插槽
	private string PVPTenacityTroughNumColo="[#FF3300]";

	//伤害 
	private string MaxDamageColor="[#0033CC]";

	//速度
	private string SpeedColor="[#0033CC]";

	//生命
	private string LifeColor="[#0277d2]";

	//力量
	private string PowerColor="[#0277d2]";

	//法术
	private string MethodInjuryColor="[#0277d2]";

	//智力
	private string IntelligenceColor="[#0277d2]";

	//暴击
	private string CritColor="[#0277d2]";

	//敏捷
	private string AgileColor="[#0277d2]";

	//命中
	private string HitColor="[#0277d2]";

	//护甲
	private string ArmorColor="[#0277d2]";

	//躲闪
	private string DodgeColor="[#0277d2]";

	//续航
	private string EnduranceColor="[#0277d2]";

	//强度
	private string ToughnessColor="[#0277d2]";

	//冰伤
	private string LceInjuryColor="[#0277d2]";

	//火伤
	private string FireInjuryColor="[#0277d2]";

	//风伤
	private string WindLnjuryColor="[#0277d2]";

	//地伤
	private string ToLnjuryColor="[#0277d2]";

	//抗性
	private string ResistanceColor="[#0277d2]";

	//冰抗性
	private string LceResistanceColor="[#0277d2]";

	//火抗性
	private string FireResistanceColor="[#0277d2]";

	//风抗性
	private string WindResistanceColor="[#0277d2]";

	//地抗性
	private string ToResistanceColor="[#0277d2]";

	//精通
	private string ProficientInColor="[#0277d2]";

	//描述
	private string DescriptionColor="[#9a5624]";



	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// id is an equipment ID, and -1 means the slot is empty. For -1, the icon and the three
	/// decoration sprites are hidden and the name, durability and slot labels are blanked. For any
	/// other id, the sprites are shown and the icon texture is looked up. When _ImageSprite is
	/// unassigned, none of this runs.
	/// </summary>
	public void UpdateImage(int id){
		if(id==-1){
			//无装备
			if(_ImageSprite!=null){
				_ImageSprite.Hide(true);
				_EquipName.Text=string.Empty;
				_EquipDurability.Text=string.Empty;
				_EquipPos.Text=string.Empty;
				_EquipSpriteZ2.Hide(true);
				_EquipSpriteZ1.Hide(true);
				_EquipSpriteBg.Hide(true);
			}
		}else{
			// Visibility is switched on before the database lookup. If no row matches the id, the
			// sprites still show, and the icon keeps whatever texture it had from an earlier call.
			if(_ImageSprite!=null){
				_ImageSprite.Hide(false);
				_EquipSpriteZ2.Hide(false);
				_EquipSpriteZ1.Hide(false);
				_EquipSpriteBg.Hide(false);
			}
			//有装备
			if(_ImageSprite!=null){
				// The transaction is opened and committed around the query call, before any row is
				// read. The reader's rows are consumed afterwards in the loop below.
				SqliteTransaction tr = ClientSqllite.db.SqlConnection().BeginTransaction();
				// The id is placed into the WHERE clause as a quoted literal. Only the ImageId
				// column is fetched because nothing else is needed for the icon.
				SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT ImageId FROM DT_EqpmntInf WHERE ID= '" + id + "'");
				tr.Commit();
				// Each matching row overwrites the material texture, so when more than one row
				// matches, the last one read decides the icon.
				while(reader.Read())
				{
					int imageID=reader.GetInt32(reader.GetOrdinal("ImageId"));
					// Icons are loaded from the Resources path "Equip/" followed by the image
					// number, so ImageId 1203 loads "Equip/1203". When no asset of that name
					// exists, Resources.Load returns null, the "as" cast keeps it null, and the
					// material is given a null texture.
					Texture2D texture = Resources.Load("Equip/"+imageID) as Texture2D;  
					_ImageSprite.renderer.material.mainTexture = texture;  
				}
			}
		
		}
	}
	
	public void ClearAll(){
	}
	
	/// <summary>
	/// Builds the full description of equipment id as one text block in SpiteTextItem, then adds
	/// that item to mulAttribute's scroll list. IsShop selects between two views. The shop view
	/// shows buy cost, buy conditions and bare socket names. The owned view shows sale price,
	/// socket levels and socket bonuses. In the owned view dAttribute must be a valid index into
	/// the player's item list, because the bonus table and socket levels are read from that entry.
	/// The value -1 is handled only for durability.
	/// </summary>
	public void UpdateAttribute(int id,int dAttribute,SetContinatMul mulAttribute,bool IsShop){
		
		Debug.LogWarning("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$ UpdateAttribute ");
		mulAttribute.clearListFalse();
		// data base
		//A 
		//元data 基础属性
		SpiteTextItem.Text=string.Empty;
		// Same query pattern as UpdateImage, but it selects every column because about forty of
		// them are read by name below. GetOrdinal throws when a named column is missing from the
		// result.
		SqliteTransaction tr = ClientSqllite.db.SqlConnection().BeginTransaction();
		SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '" + id + "'");
		tr.Commit();
		
		// The whole body, up to and including the AddItem call, runs once per matching row.
		// SpiteTextItem.Text is emptied only once, before this loop.
		while(reader.Read())
		{
			int Type=reader.GetInt32(reader.GetOrdinal("Type"));

			string[] ss=null;
			
			//TYPE位置      
			_EquipPos.Text="任务";
			// Type 0 to 6 maps to the slot names weapon, head, chest, hands, feet, cloak and
			// accessory. Any other value keeps the default label assigned just above, so every
			// item still shows some slot text. Type is also passed to the socket bonus calculation
			// further down.
			switch(Type){
			case 0:
				_EquipPos.Text=PosColor+"武器";
				break;
			case 1:
				_EquipPos.Text=PosColor+"头部";
				break;
			case 2:
				_EquipPos.Text=PosColor+"胸部";
				break;
			case 3:
				_EquipPos.Text=PosColor+"手部";
				break;
			case 4:
				_EquipPos.Text=PosColor+"脚部";
				break;
			case 5:
				_EquipPos.Text=PosColor+"披风";
				break;
			case 6:
				_EquipPos.Text=PosColor+"饰品";
				break;
			default:
				break;
			}

			//B 
			//可购买
			string[] mGainCost;
			// The shop branch assigns the header with "=" instead of appending, so it always
			// starts the block. The sale-price branch appends instead.
			if(IsShop){
				SpiteTextItem.Text=GainCostColor+"购买所需\n";
				string GainCost=reader.GetString(reader.GetOrdinal("GainCost"));
				Debug.Log("SalePrice&&&&&&&&&&&&&&&&&&&&&& "+GainCost);
				// GainCost is stored as "currency,amount". For example, "0,500" gives GainType 0
				// and cost 500, which is shown as 500 silver coins. With fewer than two
				// comma-separated parts, indexing throws IndexOutOfRangeException. A non-numeric
				// part makes int.Parse throw FormatException. Any parts beyond the second are
				// ignored.
				mGainCost=GainCost.Split(',');	
				int GainType=int.Parse(mGainCost[0]);
				int cost=int.Parse(mGainCost[1]);
				
				// A zero cost adds no price line and skips every buy-condition lookup. GainType 0
				// to 7 picks the currency word, and any other type adds nothing after the header.
				if(cost!=0){
					switch(GainType){
					case 0:
						SpiteTextItem.Text+=GainCostColor+""+cost+"银币\n";
						if(cost!=0){
							int mNeedPoint=0;
							int mRepute=0;
							// The player's occupation (1 to 6) selects which reputation table is
							// searched for this equipment ID. Any other occupation leaves
							// mNeedPoint at 0, so no condition is shown. Occupations 1, 2 and 5
							// scan a 7×16 area and the other three scan 7×8, so each table must be
							// at least that large.
							switch( GameDatas.tServerUserData.c_gr_l.cbOccupation){
							case 1:
								for(int i=0;i<7;i++){
									for(int j=0;j<16;j++){
										if(Repute.Warrior[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.WarriorCost[i,j];
											// This break only leaves the column loop; the row loop
											// keeps going. If the ID appears in more than one row,
											// the last row's index and cost are the ones kept.
											break;
										}
									}
									
								}
								break;
							case 2:
								for(int i=0;i<7;i++){
									for(int j=0;j<16;j++){
										if(Repute.Boxer[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.BoxerCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							case 3:
								for(int i=0;i<7;i++){
									for(int j=0;j<8;j++){
										if(Repute.Sages[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.SagesCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							case 4:
								for(int i=0;i<7;i++){
									for(int j=0;j<8;j++){
										if(Repute.Physician[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.PhysicianCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							case 5:
								for(int i=0;i<7;i++){
									for(int j=0;j<16;j++){
										if(Repute.Priest[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.PriestCost[i,j];
											break;
										}
									}
									
								}							
								break;
							case 6:
								for(int i=0;i<7;i++){
									for(int j=0;j<8;j++){
										if(Repute.Archers[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.ArchersCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							}
							
							// A condition is shown only when the ID was found with a nonzero
							// reputation cost. The row index picks the faction name. Rows 0 to 2
							// use the player's own city number: cities 3 to 6, 7 to 10 and 11 to
							// 14 each map to one kingdom, and city 1, city 2 or any other value
							// leaves the name empty. Rows 3 to 6 name fixed factions. For example,
							// row 4 with cost 3000 adds a red header followed by "西域声望:3000".
							if(mNeedPoint!=0){
								string mCity=string.Empty;
								int myCity=GameDatas.tServerUserData.c_gr_l.cbCityNumber;
								switch(mRepute){
								case 0:
								case 1:
								case 2:
									switch(myCity){
									case 1:
									case 2:
										break;
									case 3:
									case 4:
									case 5:
									case 6:
										mCity="魏国";
										break;
									case 7:
									case 8:
									case 9:
									case 10: 
										mCity="蜀国";
										break;
									case 11:
									case 12:
									case 13:
									case 14:
										mCity="吴国";
										break;
									}
									break;
								case 3:
									mCity="皇族护卫";
									break;
								case 4:
									mCity="西域";
									break;
								case 5:
									mCity="仙道酬勤";
									break;
								case 6:
									mCity="隐蔽居士";
									break;
								}
								SpiteTextItem.Text+="[#ff0000]购买条件\n";
								SpiteTextItem.Text+="[#ff0000]"+mCity+"声望:"+mNeedPoint+"\n";
								
							}
						}
						
						break;
					case 1:
						//粮食
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"粮食\n";
						}
						break;
					case 2:
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"魔法\n";
						}
						break;
					case 3:
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"能量\n";
						}
						break;
					case 4:
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"精力\n";
						}
						break;
					case 5:
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"荣誉\n";
							// Honor purchases also check a rank requirement. The row (0 to 22) of
							// the occupation's 23×4 Glorys table that contains this ID gives the
							// required rank. The value -1 means the ID was not found, and then no
							// condition is added.
							int mFlag=GameDatas.tServerUserData.c_gr_l.cbOccupation;
							int mGainFlag=-1;
							switch(mFlag){
							case 1:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Warrior[i,j]==id){
											mGainFlag=i;
											// As in the reputation scan, only the inner loop is
											// left here, so a later matching row overrides an
											// earlier one.
											break;
										}
									}
									
								}
								break;
							case 2:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Boxer[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							case 3:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Sages[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							case 4:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Physician[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							case 5:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Priest[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}							
								break;
							case 6:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Archers[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							}
							if(mGainFlag!=-1){
								string mGain=string.Empty;
								// The row index maps to a rank title. Row 0 maps to an empty title
								// and therefore produces no condition lines. Rows 20, 21 and 22
								// share the same title. For example, a match in row 9 adds
								// "官职:五大夫" under the red header.
								switch(mGainFlag){
								case 0:
									mGain=string.Empty;
									break;
								case 1:
									mGain="公士";
									break;
								case 2:
									mGain="上造";
									break;
								case 3:
									mGain="簪袅";
									break;
								case 4:
									mGain="不更";
									break;
								case 5:
									mGain="大夫";
									break;
								case 6:
									mGain="官大夫";
									break;
								case 7:
									mGain="公大夫";
									break;
								case 8:
									mGain="公乘";
									break;
								case 9:
									mGain="五大夫";
									break;
								case 10:
									mGain="左庶长";
									break;
								case 11:
									mGain="右庶长";
									break;
								case 12:
									mGain="左更";
									break;
								case 13:
									mGain="中更";
									break;
								case 14:
									mGain="右更";
									break;
								case 15:
									mGain="少上造";
									break;
								case 16:
									mGain="大上造";
									break;
								case 17:
									mGain="驷车";
									break;
								case 18:
									mGain="大庶长";
									break;
								case 19:
									mGain="关内侯";
									break;
								case 20:
									mGain="彻侯";
									break;
								case 21:
									mGain="彻侯";
									break;
								case 22:
									mGain="彻侯";
									break;
								default:
									break;
								}
								if(mGain!=string.Empty){
									SpiteTextItem.Text+="[#ff0000]购买条件\n";
									SpiteTextItem.Text+="[#ff0000]官职:"+mGain+"\n";
								}
								
							}
							
							
						}
						break;
					case 6:
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"经验\n";
						}
						break;
					case 7:
						if(cost!=0){
							SpiteTextItem.Text+=GainCostColor+""+cost+"金币\n";
						}
						break;
					}
				}
				
			}else{
				// Owned view: SalePrice uses the same "type,amount" layout, but only the amount is
				// read. For example, "0,120" appends a sale price of 120. An amount of 0 adds no
				// line, and fewer than two parts throws just as in the shop branch.
				string SalePrice=reader.GetString(reader.GetOrdinal("SalePrice"));
				Debug.Log("SalePrice&&&&&&&&&&&&&&&&&&&&&& "+SalePrice);
				string[] mSalePrice=SalePrice.Split(',');	
				int cost=int.Parse(mSalePrice[1]);
				if(cost!=0){
					SpiteTextItem.Text+=GainCostColor+"售出价格"+cost.ToString()+"\n";
				}

			}
			
			//C
			//名字
			int Quality=reader.GetInt32(reader.GetOrdinal("Quality"));
			// Quality 0 to 4 picks one of the five name colors. Any other value leaves _EquipName
			// showing whatever an earlier call wrote.
			switch(Quality){
			case 0:
				_EquipName.Text=NameColorLv1+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 1:
				_EquipName.Text=NameColorLv2+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 2:
				_EquipName.Text=NameColorLv3+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 3:
				_EquipName.Text=NameColorLv4+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 4:
				_EquipName.Text=NameColorLv5+reader.GetString(reader.GetOrdinal("Name"));
				break;
			default:
				break;
			}
			

			
	
			//职业限定
			int mProfession=reader.GetInt32(reader.GetOrdinal("ProfessionLimit"));
			// ProfessionLimit 0 means no restriction. Values 1 to 6 follow the same numbering as
			// the occupation switch above: warrior, monk, sage, physician, priest, archer. Other
			// values add nothing.
			if(mProfession!=0){
				switch(mProfession){
				case 1:
					SpiteTextItem.Text+=ProfessionLimitNumColor+"职业限定:战士\n";
					break;
				case 2:
					SpiteTextItem.Text+=ProfessionLimitNumColor+"职业限定:武僧\n";
					break;
				case 3:
					SpiteTextItem.Text+=ProfessionLimitNumColor+"职业限定:圣贤\n";
					break;
				case 4:
					SpiteTextItem.Text+=ProfessionLimitNumColor+"职业限定:医师\n";
					break;
				case 5:
					SpiteTextItem.Text+=ProfessionLimitNumColor+"职业限定:祭司\n";
					break;
				case 6:
					SpiteTextItem.Text+=ProfessionLimitNumColor+"职业限定:射手\n";
					break;
				default:
					break;
				}

			}
			
			//E2
			//需要等级
			int CharacterLevel=reader.GetInt32(reader.GetOrdinal("CharacterLevel"));
			// Required character level is listed only when nonzero. The item level just below is
			// always listed, even when it is 0.
			if(CharacterLevel!=0){	
				SpiteTextItem.Text+=CharacterLevelNumColor+"需要等级:"+CharacterLevel+"\n";
			}
			
			//E3
			//装备等级
			int Level=reader.GetInt32(reader.GetOrdinal("Level"));
			SpiteTextItem.Text+=LevelNumColor+"物品等级:"+Level+"\n";

			//D
			//耐久度
			int MaxDurability=reader.GetInt32(reader.GetOrdinal("Durability"));
			// dAttribute -1 means there is no owned item, so durability is shown as full, for
			// example 80/80. Otherwise the current value comes from that item entry, giving for
			// example 35/80. The maximum always comes from the table row.
			if(dAttribute==-1){
				_EquipDurability.Text=DurColor+"耐久:"+MaxDurability+"/"+MaxDurability;
			}else{
				int nowDurability=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].wDurability;
				_EquipDurability.Text=DurColor+"耐久:"+nowDurability+"/"+MaxDurability;
			}	
		//DB 替换属性
		
		int SocketNum1=0;
		int SocketNum2=0;
		int SocketNum3=0;
		int SocketNum4=0;
		int SocketNum5=0;
		int SocketNum6=0;
		int SocketNum7=0;
		int SocketNum8=0;
		int SocketNum9=0;
		int SocketNum10=0;
		// tb maps lowercase stat keys to socket bonus values. It is only computed for owned items
		// and stays null in the shop view. That is why every tb lookup below sits inside a
		// non-shop branch.
		Hashtable tb=null;
		if(!IsShop){
			// The bonuses depend on the slot Type, the item Level read above, and the owned item's
			// entry. This is why Type and Level must be read before this point.
			tb=	SlyGameLogic.getGamileAttribute(Type,Level,GameDatas.tServerUserData.c_gr_iteminf[dAttribute]);
		}
		//E
		//伤害
		int MinDamage=reader.GetInt32(reader.GetOrdinal("MinDamage"));
		int MaxDamage=reader.GetInt32(reader.GetOrdinal("MaxDamage"));
		// The damage range is shown only when both ends are nonzero. For example, min 12 and max
		// 20 give "伤害:12-20".
		if(MaxDamage!=0 && MinDamage!=0){
			SpiteTextItem.Text+=MaxDamageColor+"伤害:"+MinDamage+"-"+MaxDamage+"\n";
		}
		
		
		//F
		int Speed=reader.GetInt32(reader.GetOrdinal("Speed"));
		// Both 0 and 100 are hidden. For example, 120 shows "速度:+120", while 100 shows nothing.
		if(Speed!=0  && Speed!=100){
			SpiteTextItem.Text+=SpeedColor+"速度:+"+Speed+"\n";
		}
		
		//G
		int Life=reader.GetInt32(reader.GetOrdinal("Life"));
		// Every plain stat below follows the same rule: read the column, then append "name:+value"
		// in its color only when the value is nonzero. A negative value also passes the check and
		// prints as "+-5".
		if(Life!=0){
			SpiteTextItem.Text+=LifeColor+"生命:+"+Life+"\n";
		}
		
		//H
		int Power=reader.GetInt32(reader.GetOrdinal("Power"));
		if(Power!=0){
			SpiteTextItem.Text+=PowerColor+"力量:+"+Power+"\n";
		}
		
		//J
		int MethodInjury=reader.GetInt32(reader.GetOrdinal("MethodInjury"));
		if(MethodInjury!=0){
			SpiteTextItem.Text+=MethodInjuryColor+"法伤:+"+MethodInjury+"\n";
		}
		
		
		//I1
		int Intelligence=reader.GetInt32(reader.GetOrdinal("Intelligence"));
		if(Intelligence!=0){
			SpiteTextItem.Text+=IntelligenceColor+"智力:+"+Intelligence+"\n";
		}
		
		
		//I2
		int Crit=reader.GetInt32(reader.GetOrdinal("Crit"));
		if(Crit!=0){
			SpiteTextItem.Text+=CritColor+"暴击:+"+Crit+"\n";
		}
		
		//I3
		int Agile=reader.GetInt32(reader.GetOrdinal("Agile"));
		if(Agile!=0){
			SpiteTextItem.Text+=AgileColor+"敏捷:+"+Agile+"\n";
		}
		
		//I4
		int Hit=reader.GetInt32(reader.GetOrdinal("Hit"));
		if(Hit!=0){
			SpiteTextItem.Text+=HitColor+"命中:+"+Hit+"\n";
		}
		
		//I5
		int Armor=reader.GetInt32(reader.GetOrdinal("Armor"));
		if(Armor!=0){
			SpiteTextItem.Text+=ArmorColor+"护甲:+"+Armor+"\n";
		}
		
		//I6
		int Dodge=reader.GetInt32(reader.GetOrdinal("Dodge"));
		if(Dodge!=0){
			SpiteTextItem.Text+=DodgeColor+"躲闪:+"+Dodge+"\n";
		}
		
		//I7
		int Endurance=reader.GetInt32(reader.GetOrdinal("Endurance"));
		if(Endurance!=0){
			SpiteTextItem.Text+=EnduranceColor+"续航:+"+Endurance+"\n";
		}
		
		//I8
		int Toughness=reader.GetInt32(reader.GetOrdinal("Toughness"));
		if(Toughness!=0){
			SpiteTextItem.Text+=ToughnessColor+"强度:+"+Toughness+"\n";
		}
		
		//I9
		int LceInjury=reader.GetInt32(reader.GetOrdinal("LceInjury"));
		if(LceInjury!=0){
			SpiteTextItem.Text+=LceInjuryColor+"冰伤:+"+LceInjury+"\n";
		}

		//I10
		int FireInjury=reader.GetInt32(reader.GetOrdinal("FireInjury"));
		if(FireInjury!=0){
			SpiteTextItem.Text+=FireInjuryColor+"火伤:+"+FireInjury+"\n";
		}

		//I11
		int WindLnjury=reader.GetInt32(reader.GetOrdinal("WindLnjury"));
		if(WindLnjury!=0){
			SpiteTextItem.Text+=WindLnjuryColor+"风伤:+"+WindLnjury+"\n";
		}

		//I12
		int ToLnjury=reader.GetInt32(reader.GetOrdinal("ToLnjury"));
		if(ToLnjury!=0){
			SpiteTextItem.Text+=ToLnjuryColor+"地伤:+"+ToLnjury+"\n";
		}

		//I13
		int Resistance=reader.GetInt32(reader.GetOrdinal("Resistance"));
		if(Resistance!=0){
			SpiteTextItem.Text+=ResistanceColor+"抗性:+"+Resistance+"\n";
		}

		//I14
		int LceResistance=reader.GetInt32(reader.GetOrdinal("LceResistance"));
		if(LceResistance!=0){
			SpiteTextItem.Text+=LceResistanceColor+"冰抗:+"+LceResistance+"\n";
		}

		//I15
		int FireResistance=reader.GetInt32(reader.GetOrdinal("FireResistance"));
		if(FireResistance!=0){
			SpiteTextItem.Text+=FireResistanceColor+"火抗:+"+FireResistance+"\n";
		}

		//I16
		int WindResistance=reader.GetInt32(reader.GetOrdinal("WindResistance"));
		if(WindResistance!=0){
			SpiteTextItem.Text+=WindResistanceColor+"风抗:+"+WindResistance+"\n";
		}

		//I17
		int ToResistance=reader.GetInt32(reader.GetOrdinal("ToResistance"));
		if(ToResistance!=0){
			SpiteTextItem.Text+=ToResistanceColor+"地抗:+"+ToResistance+"\n";
		}
		
		//I18
		int ProficientIn=reader.GetInt32(reader.GetOrdinal("ProficientIn"));
		if(ProficientIn!=0){
			SpiteTextItem.Text+=ProficientInColor+"精通:+"+ProficientIn+"\n";
		}


		//I19
		int PowerTrough=reader.GetInt32(reader.GetOrdinal("PowerTrough"));
		// Sockets: a nonzero column means the item has that socket. The shop view lists only the
		// socket name. The owned view adds the level from the matching byteSock field and the
		// bonus from tb. For example, level 3 with tb["power"] equal to 12.5 shows
		// "力量插槽:Lv3(+12.5)".
		if(PowerTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=PowerTroughNumColor+"力量插槽\n";
			}else{
				SocketNum1=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock1;
				// The (float) cast unboxes the Hashtable value, so the table must hold a boxed
				// float under exactly this key. A missing key returns null, and unboxing null
				// throws.
				SpiteTextItem.Text+=PowerTroughNumColor+"力量插槽:Lv"+SocketNum1+"(+"+(float)tb["power"]+")\n";
			}
			
		}
		
		
		//I20
		int BrainsTrough=reader.GetInt32(reader.GetOrdinal("BrainsTrough"));
		if(BrainsTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=BrainsTroughNumColor+"智力插槽\n";
			}else{
				SocketNum2=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock2;
				SpiteTextItem.Text+=BrainsTroughNumColor+"智力插槽:Lv"+SocketNum2+"(+"+(float)tb["brains"]+")\n";
			}
			
		}
		
		
		//I21
		int CriticalTrough=reader.GetInt32(reader.GetOrdinal("CriticalTrough"));
		if(CriticalTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=CriticalTroughNumColor+"暴击插槽\n";
			}else{
				SocketNum3=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock3;
				SpiteTextItem.Text+=CriticalTroughNumColor+"暴击插槽:Lv"+SocketNum3+"(+"+(float)tb["critical"]+")\n";
			}
			
		}
		
		
		//I22
		int AgileTrough=reader.GetInt32(reader.GetOrdinal("AgileTrough"));
		if(AgileTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=AgileTroughNumColor+"敏捷插槽\n";
			}else{
				SocketNum4=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock4;
				SpiteTextItem.Text+=AgileTroughNumColor+"敏捷插槽:Lv"+SocketNum4+"(+"+(float)tb["agile"]+")\n";
			}
			
		}
		
		
		//I23
		int HitTrough=reader.GetInt32(reader.GetOrdinal("HitTrough"));
		if(HitTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=HitTroughNumColor+"命中插槽\n";
			}else{
				SocketNum5=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock5;
				SpiteTextItem.Text+=HitTroughNumColor+"命中插槽:Lv"+SocketNum5+"(+"+(float)tb["hit"]+")\n";
			}
			
		}
		
		//I24
		int ArmorTrough=reader.GetInt32(reader.GetOrdinal("ArmorTrough"));
		if(ArmorTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=ArmorTroughNumColor+"护甲插槽\n";
			}else{
				SocketNum6=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock6;
				SpiteTextItem.Text+=ArmorTroughNumColor+"护甲插槽:Lv"+SocketNum6+"(+"+(float)tb["armor"]+")\n";
			}
			
		}
		
		
		//I25
		int DodgeTrough=reader.GetInt32(reader.GetOrdinal("DodgeTrough"));
		if(DodgeTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=DodgeTroughNumColor+"躲闪插槽\n";
			}else{
				SocketNum7=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock7;
				SpiteTextItem.Text+=DodgeTroughNumColor+"躲闪插槽:Lv"+SocketNum7+"(+"+(float)tb["dodge"]+")\n";
			}
			
		}
		
		
		//I26
		int EnduranceTrough=reader.GetInt32(reader.GetOrdinal("EnduranceTrough"));
		if(EnduranceTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=EnduranceTroughNumColor+"续航插槽\n";
			}else{
				SocketNum8=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock8;
				SpiteTextItem.Text+=EnduranceTroughNumColor+"续航插槽:Lv"+SocketNum8+"(+"+(float)tb["endurance"]+")\n";
			}
			
		}
		
		
		
		
		
		//I27
		int PVPStrenghtTrough=reader.GetInt32(reader.GetOrdinal("PVPStrenghtTrough"));
		if(PVPStrenghtTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=PVPStrenghtTroughNumColor+"强度插槽\n";
			}else{
				SocketNum9=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock9;
				SpiteTextItem.Text+=PVPStrenghtTroughNumColor+"强度插槽:Lv"+SocketNum9+"(+"+(float)tb["pvpstrenght"]+")\n";
			}
			
		}
		
		
		
		//I28
		int PVPTenacityTrough=reader.GetInt32(reader.GetOrdinal("PVPTenacityTrough"));
		if(PVPTenacityTrough!=0){
			if(IsShop){
				SpiteTextItem.Text+=PVPTenacityTroughNumColo+"韧性插槽\n";
			}else{
				SocketNum10=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock10;
				// Unlike the other socket lines, this one has no trailing newline, so the
				// description text that follows starts on the same line.
				SpiteTextItem.Text+=PVPTenacityTroughNumColo+"韧性插槽:Lv"+SocketNum10+"(+"+(float)tb["pvptenacity"]+")";
			}
		}

		//无
		string Description=reader.GetString(reader.GetOrdinal("Description"));


		// Description and Explain are always appended, even when empty, and each one ends with a
		// newline.
		SpiteTextItem.Text+=DescriptionColor+Description+"\n";
		string Explain=reader.GetString(reader.GetOrdinal("Explain"));

		SpiteTextItem.Text+=DescriptionColor+Explain+"\n";
		
		// The finished block is added as a single list item. The list is then scrolled back to the
		// start, and LateUpdate is called directly rather than waiting for the frame's own call.
		mulAttribute._conScrollist.AddItem(SpiteTextItem);
		mulAttribute._conScrollist.ScrollListTo(0);
		mulAttribute._conScrollist.LateUpdate();


		}
		
		
	}
	
	
	/// <summary>
	/// Produces the same content under the same rules as UpdateAttribute. The difference is that
	/// each line is handed to mulAttribute.initMulTexts as its own two-element array instead of
	/// being concatenated, so no newlines are added and entries arrive in display order. The
	/// process starts with mulAttribute.clearList. The name, slot and durability labels are still
	/// set directly on the fields.
	/// </summary>
	public void createItemForClone(int id,int dAttribute,SetContinatMul mulAttribute,bool IsShop){
		//AddMulAttibute = {带颜色的文字 ， 空文字}
		
		
		mulAttribute.clearList();
		// data base
		//A 
		//元data 基础属性
		
		SqliteTransaction tr = ClientSqllite.db.SqlConnection().BeginTransaction();
		// Same full-row query as UpdateAttribute. The loop body runs once per matching row, and
		// each row adds its own series of entries.
		SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '" + id + "'");
		tr.Commit();
		
		while(reader.Read())
		{
			int Type=reader.GetInt32(reader.GetOrdinal("Type"));
			
			string[] ss=null;
			
			//TYPE位置      
			_EquipPos.Text="任务";
			switch(Type){
			case 0:
				_EquipPos.Text=PosColor+"武器";
				break;
				
			case 1:
				_EquipPos.Text=PosColor+"头部";
				break;
				
			case 2:
				_EquipPos.Text=PosColor+"胸部";
				break;
				
			case 3:
				_EquipPos.Text=PosColor+"手部";
				break;
				
			case 4:
				_EquipPos.Text=PosColor+"脚部";
				break;
				
			case 5:
				_EquipPos.Text=PosColor+"披风";
				break;
				
			case 6:
				_EquipPos.Text=PosColor+"饰品";
				break;
			default:
				break;
				
				
			}
			
			//B 
			//可购买
			if(IsShop){
				// The shop header is sent as its own entry before GainCost is parsed. If the parse
				// throws, the header is already in the list.
				string[] jj={GainCostColor+"购买所需",string.Empty};
				mulAttribute.initMulTexts(jj,null);
				string GainCost=reader.GetString(reader.GetOrdinal("GainCost"));
				Debug.Log("SalePrice&&&&&&&&&&&&&&&&&&&&&& "+GainCost);
				string[] mGainCost=GainCost.Split(',');	
				int GainType=int.Parse(mGainCost[0]);
				// Same "currency,amount" parsing and the same currency mapping as UpdateAttribute.
				// Both copies must be changed together if the storage format changes.
				int cost=int.Parse(mGainCost[1]);
				
				if(cost!=0){
					switch(GainType){
					case 0:
						string[] o={GainCostColor+""+cost+"银币",string.Empty};
						mulAttribute.initMulTexts(o,null);
						if(cost!=0){
							int mNeedPoint=0;
							int mRepute=0;
							// The reputation lookup repeats UpdateAttribute's tables, scan sizes,
							// break behavior and faction names. A change to the Repute arrays or
							// to the faction mapping has to be made in both methods.
							switch( GameDatas.tServerUserData.c_gr_l.cbOccupation){
							case 1:
								for(int i=0;i<7;i++){
									for(int j=0;j<16;j++){
										if(Repute.Warrior[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.WarriorCost[i,j];
											break;
										}
									}
									
								}
								break;
							case 2:
								for(int i=0;i<7;i++){
									for(int j=0;j<16;j++){
										if(Repute.Boxer[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.BoxerCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							case 3:
								for(int i=0;i<7;i++){
									for(int j=0;j<8;j++){
										if(Repute.Sages[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.SagesCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							case 4:
								for(int i=0;i<7;i++){
									for(int j=0;j<8;j++){
										if(Repute.Physician[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.PhysicianCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							case 5:
								for(int i=0;i<7;i++){
									for(int j=0;j<16;j++){
										if(Repute.Priest[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.PriestCost[i,j];
											break;
										}
									}
									
								}							
								break;
							case 6:
								for(int i=0;i<7;i++){
									for(int j=0;j<8;j++){
										if(Repute.Archers[i,j]==id){
											mRepute=i;
											mNeedPoint=Repute.ArchersCost[i,j];
											break;
										}
									}
									
								}
								
								break;
							}
							
							if(mNeedPoint!=0){
								string mCity=string.Empty;
								int myCity=GameDatas.tServerUserData.c_gr_l.cbCityNumber;
								switch(mRepute){
								case 0:
								case 1:
								case 2:
									switch(myCity){
									case 1:
									case 2:
										break;
									case 3:
									case 4:
									case 5:
									case 6:
										mCity="魏国";
										break;
									case 7:
									case 8:
									case 9:
									case 10: 
										mCity="蜀国";
										break;
									case 11:
									case 12:
									case 13:
									case 14:
										mCity="吴国";
										break;
									}
									break;
								case 3:
									mCity="皇族护卫";
									break;
								case 4:
									mCity="西域";
									break;
								case 5:
									mCity="仙道酬勤";
									break;
								case 6:
									mCity="隐蔽居士";
									break;
								}
								string[] o1={"[#ff0000]购买条件",string.Empty};
								mulAttribute.initMulTexts(o1,null);
								// Appending string.Empty has no effect. The entry carries the
								// faction name and the point count, for example "仙道酬勤声望:500" for a
								// match in row 5.
								string[] o2={"[#ff0000]"+mCity+"声望:"+mNeedPoint+string.Empty,string.Empty};
								mulAttribute.initMulTexts(o2,null);
								
							}
						}
						
						break;
					case 1:
						//粮食
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"粮食",string.Empty};
							mulAttribute.initMulTexts(x,null);
						}
						break;
					case 2:
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"魔法",string.Empty};
							mulAttribute.initMulTexts(x,null);
						}
						break;
					case 3:
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"能量",string.Empty};
							mulAttribute.initMulTexts(x,null);
						}
						break;
					case 4:
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"精力",string.Empty};
							mulAttribute.initMulTexts(x,null);
						}
						break;
					case 5:
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"荣誉",string.Empty};
							mulAttribute.initMulTexts(x,null);
							// The honor rank lookup is the same 23×4 scan as in UpdateAttribute,
							// with -1 meaning the ID was not found.
							int mFlag=GameDatas.tServerUserData.c_gr_l.cbOccupation;
							int mGainFlag=-1;
							switch(mFlag){
							case 1:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Warrior[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								break;
							case 2:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Boxer[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							case 3:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Sages[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							case 4:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Physician[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							case 5:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Priest[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}							
								break;
							case 6:
								for(int i=0;i<23;i++){
									for(int j=0;j<4;j++){
										if(Glorys.Archers[i,j]==id){
											mGainFlag=i;
											break;
										}
									}
									
								}
								
								break;
							}
							if(mGainFlag!=-1){
								string mGain=string.Empty;
								switch(mGainFlag){
								case 0:
									mGain=string.Empty;
									break;
								case 1:
									mGain="公士";
									break;
								case 2:
									mGain="上造";
									break;
								case 3:
									mGain="簪袅";
									break;
								case 4:
									mGain="不更";
									break;
								case 5:
									mGain="大夫";
									break;
								case 6:
									mGain="官大夫";
									break;
								case 7:
									mGain="公大夫";
									break;
								case 8:
									mGain="公乘";
									break;
								case 9:
									mGain="五大夫";
									break;
								case 10:
									mGain="左庶长";
									break;
								case 11:
									mGain="右庶长";
									break;
								case 12:
									mGain="左更";
									break;
								case 13:
									mGain="中更";
									break;
								case 14:
									mGain="右更";
									break;
								case 15:
									mGain="少上造";
									break;
								case 16:
									mGain="大上造";
									break;
								case 17:
									mGain="驷车";
									break;
								case 18:
									mGain="大庶长";
									break;
								case 19:
									mGain="关内侯";
									break;
								case 20:
									mGain="彻侯";
									break;
								case 21:
									mGain="彻侯";
									break;
								case 22:
									mGain="彻侯";
									break;
								default:
									break;
								}
								// Row 0 gives an empty title, so a match there adds no condition
								// entries.
								if(mGain!=string.Empty){
									string[] o1={"[#ff0000]购买条件",string.Empty};
									mulAttribute.initMulTexts(o1,null);
									string[] o2={"[#ff0000]官职:"+mGain,string.Empty};
									mulAttribute.initMulTexts(o2,null);
								}
								
							}
							
							
						}
						break;
					case 6:
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"经验",string.Empty};
							mulAttribute.initMulTexts(x,null);
						}
						break;
					case 7:
						if(cost!=0){
							string[] x={GainCostColor+""+cost+"金币",string.Empty};
							mulAttribute.initMulTexts(x,null);
						}
						break;
					}
				}
				
			}else{
				// Only the amount after the comma is used. A zero amount adds no sale-price entry.
				string SalePrice=reader.GetString(reader.GetOrdinal("SalePrice"));
				Debug.Log("SalePrice&&&&&&&&&&&&&&&&&&&&&& "+SalePrice);
				string[] mSalePrice=SalePrice.Split(',');	
				int cost=int.Parse(mSalePrice[1]);
				if(cost!=0){
					string[] o={GainCostColor+"售出价格"+cost.ToString(),string.Empty};
					mulAttribute.initMulTexts(o,null);
				}
				
			}
			
			//C
			//名字
			int Quality=reader.GetInt32(reader.GetOrdinal("Quality"));
			// Name coloring mirrors UpdateAttribute: an unmatched Quality leaves the previous name
			// text in place.
			switch(Quality){
			case 0:
				_EquipName.Text=NameColorLv1+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 1:
				_EquipName.Text=NameColorLv2+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 2:
				_EquipName.Text=NameColorLv3+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 3:
				_EquipName.Text=NameColorLv4+reader.GetString(reader.GetOrdinal("Name"));
				break;
			case 4:
				_EquipName.Text=NameColorLv5+reader.GetString(reader.GetOrdinal("Name"));
				break;
			default:
				break;
			}
			
			
			
			
			//职业限定
			int mProfession=reader.GetInt32(reader.GetOrdinal("ProfessionLimit"));
			if(mProfession!=0){
				switch(mProfession){
				case 1:
					// Each case declares a differently named array because all switch sections
					// share a single scope in C#. Reusing one name across cases would not compile.
					string[] o1={ProfessionLimitNumColor+"职业限定:战士",string.Empty};
					mulAttribute.initMulTexts(o1,null);
					break;
				case 2:
					string[] o2={ProfessionLimitNumColor+"职业限定:武僧",string.Empty};
					mulAttribute.initMulTexts(o2,null);
					break;
				case 3:
					string[] o3={ProfessionLimitNumColor+"职业限定:圣贤",string.Empty};
					mulAttribute.initMulTexts(o3,null);
					break;
				case 4:
					string[] o4={ProfessionLimitNumColor+"职业限定:医师",string.Empty};
					mulAttribute.initMulTexts(o4,null);
					break;
				case 5:
					string[] o5={ProfessionLimitNumColor+"职业限定:祭司",string.Empty};
					mulAttribute.initMulTexts(o5,null);
					break;
				case 6:
					string[] o6={ProfessionLimitNumColor+"职业限定:射手",string.Empty};
					mulAttribute.initMulTexts(o6,null);
					break;
				default:
					break;
				}

			}
			
			//E2
			//需要等级
			int CharacterLevel=reader.GetInt32(reader.GetOrdinal("CharacterLevel"));
			if(CharacterLevel!=0){	
				string[] o={CharacterLevelNumColor+"需要等级:"+CharacterLevel,string.Empty};
				mulAttribute.initMulTexts(o,null);
			}
			
			//E3
			//装备等级
			int Level=reader.GetInt32(reader.GetOrdinal("Level"));
			// The item level entry is added unconditionally, in contrast to the required level
			// just above.
			string[] LevelStr={LevelNumColor+"物品等级:"+Level,string.Empty};
			mulAttribute.initMulTexts(LevelStr,null);
			
			//D
			//耐久度
			int MaxDurability=reader.GetInt32(reader.GetOrdinal("Durability"));
			// Durability uses the same rule as UpdateAttribute: -1 shows max/max, and any other
			// value reads the current durability from the owned item.
			if(dAttribute==-1){
				_EquipDurability.Text=DurColor+"耐久:"+MaxDurability+"/"+MaxDurability;
			}else{
				int nowDurability=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].wDurability;
				_EquipDurability.Text=DurColor+"耐久:"+nowDurability+"/"+MaxDurability;
			}	
			//DB 替换属性
			
			int SocketNum1=0;
			int SocketNum2=0;
			int SocketNum3=0;
			int SocketNum4=0;
			int SocketNum5=0;
			int SocketNum6=0;
			int SocketNum7=0;
			int SocketNum8=0;
			int SocketNum9=0;
			int SocketNum10=0;
			// tb is null in the shop view, so it may only be read inside the non-shop socket
			// branches below.
			Hashtable tb=null;
			if(!IsShop){
				tb=	SlyGameLogic.getGamileAttribute(Type,Level,GameDatas.tServerUserData.c_gr_iteminf[dAttribute]);
			}
			//E
			//伤害
			int MinDamage=reader.GetInt32(reader.GetOrdinal("MinDamage"));
			int MaxDamage=reader.GetInt32(reader.GetOrdinal("MaxDamage"));
			// Damage is added only when both ends are nonzero.
			if(MaxDamage!=0 && MinDamage!=0){
				string[] e={MaxDamageColor+"伤害:"+MinDamage+"-"+MaxDamage,string.Empty};
				mulAttribute.initMulTexts(e,null);
			}
			
			
			//F
			int Speed=reader.GetInt32(reader.GetOrdinal("Speed"));
			// Speed values of 0 and 100 are both skipped.
			if(Speed!=0  && Speed!=100){
				string[] f={SpeedColor+"速度:+"+Speed,string.Empty};
				mulAttribute.initMulTexts(f,null);
			}
			
			//G
			int Life=reader.GetInt32(reader.GetOrdinal("Life"));
			// The stat entries below keep the same order and the same nonzero rule as
			// UpdateAttribute, so both views list attributes in the same sequence.
			if(Life!=0){
				string[] g={LifeColor+"生命:+"+Life,string.Empty};
				mulAttribute.initMulTexts(g,null);
			}
			
			//H
			int Power=reader.GetInt32(reader.GetOrdinal("Power"));
			if(Power!=0){
				string[] h={PowerColor+"力量:+"+Power,string.Empty};
				mulAttribute.initMulTexts(h,null);
			}
			
			//J
			int MethodInjury=reader.GetInt32(reader.GetOrdinal("MethodInjury"));
			if(MethodInjury!=0){
				string[] h={MethodInjuryColor+"法伤:+"+MethodInjury,string.Empty};
				mulAttribute.initMulTexts(h,null);
			}
			
			
			//I1
			int Intelligence=reader.GetInt32(reader.GetOrdinal("Intelligence"));
			if(Intelligence!=0){
				string[] i1={IntelligenceColor+"智力:+"+Intelligence,string.Empty};
				mulAttribute.initMulTexts(i1,null);
			}
			
			
			//I2
			int Crit=reader.GetInt32(reader.GetOrdinal("Crit"));
			if(Crit!=0){
				string[] i2={CritColor+"暴击:+"+Crit,string.Empty};
				mulAttribute.initMulTexts(i2,null);
			}
			
			//I3
			int Agile=reader.GetInt32(reader.GetOrdinal("Agile"));
			if(Agile!=0){
				string[] i3={AgileColor+"敏捷:+"+Agile,string.Empty};
				mulAttribute.initMulTexts(i3,null);
			}
			
			//I4
			int Hit=reader.GetInt32(reader.GetOrdinal("Hit"));
			if(Hit!=0){
				string[] i4={HitColor+"命中:+"+Hit,string.Empty};
				mulAttribute.initMulTexts(i4,null);
			}
			
			//I5
			int Armor=reader.GetInt32(reader.GetOrdinal("Armor"));
			if(Armor!=0){
				string[] i5={ArmorColor+"护甲:+"+Armor,string.Empty};
				mulAttribute.initMulTexts(i5,null);
			}
			
			//I6
			int Dodge=reader.GetInt32(reader.GetOrdinal("Dodge"));
			if(Dodge!=0){
				string[] i6={DodgeColor+"躲闪:+"+Dodge,string.Empty};
				mulAttribute.initMulTexts(i6,null);
			}
			
			//I7
			int Endurance=reader.GetInt32(reader.GetOrdinal("Endurance"));
			if(Endurance!=0){
				string[] i7={EnduranceColor+"续航:+"+Endurance,string.Empty};
				mulAttribute.initMulTexts(i7,null);
			}
			
			//I8
			int Toughness=reader.GetInt32(reader.GetOrdinal("Toughness"));
			if(Toughness!=0){
				string[] i8={ToughnessColor+"强度:+"+Toughness,string.Empty};
				mulAttribute.initMulTexts(i8,null);
			}
			
			//I9
			int LceInjury=reader.GetInt32(reader.GetOrdinal("LceInjury"));
			if(LceInjury!=0){
				string[] i9={LceInjuryColor+"冰伤:+"+LceInjury,string.Empty};
				mulAttribute.initMulTexts(i9,null);
			}
			
			//I10
			int FireInjury=reader.GetInt32(reader.GetOrdinal("FireInjury"));
			if(FireInjury!=0){
				string[] i10={FireInjuryColor+"火伤:+"+FireInjury,string.Empty};
				mulAttribute.initMulTexts(i10,null);
			}
			
			//I11
			int WindLnjury=reader.GetInt32(reader.GetOrdinal("WindLnjury"));
			if(WindLnjury!=0){
				string[] i11={WindLnjuryColor+"风伤:+"+WindLnjury,string.Empty};
				mulAttribute.initMulTexts(i11,null);
			}
			
			//I12
			int ToLnjury=reader.GetInt32(reader.GetOrdinal("ToLnjury"));
			if(ToLnjury!=0){
				string[] i12={ToLnjuryColor+"地伤:+"+ToLnjury,string.Empty};
				mulAttribute.initMulTexts(i12,null);
			}
			
			//I13
			int Resistance=reader.GetInt32(reader.GetOrdinal("Resistance"));
			if(Resistance!=0){
				string[] i13={ResistanceColor+"抗性:+"+Resistance,string.Empty};
				mulAttribute.initMulTexts(i13,null);
			}
			
			//I14
			int LceResistance=reader.GetInt32(reader.GetOrdinal("LceResistance"));
			if(LceResistance!=0){
				string[] i14={LceResistanceColor+"冰抗:+"+LceResistance,string.Empty};
				mulAttribute.initMulTexts(i14,null);
			}
			
			//I15
			int FireResistance=reader.GetInt32(reader.GetOrdinal("FireResistance"));
			if(FireResistance!=0){
				string[] i15={FireResistanceColor+"火抗:+"+FireResistance,string.Empty};
				mulAttribute.initMulTexts(i15,null);
			}
			
			//I16
			int WindResistance=reader.GetInt32(reader.GetOrdinal("WindResistance"));
			if(WindResistance!=0){
				string[] i16={WindResistanceColor+"风抗:+"+WindResistance,string.Empty};
				mulAttribute.initMulTexts(i16,null);
			}
			
			//I17
			int ToResistance=reader.GetInt32(reader.GetOrdinal("ToResistance"));
			if(ToResistance!=0){
				string[] i17={ToResistanceColor+"地抗:+"+ToResistance,string.Empty};
				mulAttribute.initMulTexts(i17,null);
			}

			//I18
			int ProficientIn=reader.GetInt32(reader.GetOrdinal("ProficientIn"));
			if(ProficientIn!=0){
				string[] i18={ProficientInColor+"精通:+"+ProficientIn,string.Empty};
				mulAttribute.initMulTexts(i18,null);
			}


			//I19
			int PowerTrough=reader.GetInt32(reader.GetOrdinal("PowerTrough"));
			// Shop entries list only the socket name. Owned entries combine the byteSock level
			// with the tb bonus, which must be a boxed float stored under the lowercase key.
			if(PowerTrough!=0){
				if(IsShop){
					string[] i19={PowerTroughNumColor+"力量插槽",string.Empty};
					mulAttribute.initMulTexts(i19,null);
				}else{
					SocketNum1=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock1;
					string[] i19={PowerTroughNumColor+"力量插槽:Lv"+SocketNum1+"(+"+(float)tb["power"]+")",string.Empty};
					mulAttribute.initMulTexts(i19,null);
				}
				
			}
			
			
			//I20
			int BrainsTrough=reader.GetInt32(reader.GetOrdinal("BrainsTrough"));
			if(BrainsTrough!=0){
				if(IsShop){
					string[] i20={BrainsTroughNumColor+"智力插槽",string.Empty};
					mulAttribute.initMulTexts(i20,null);
				}else{
					SocketNum2=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock2;
					string[] i20={BrainsTroughNumColor+"智力插槽:Lv"+SocketNum2+"(+"+(float)tb["brains"]+")",string.Empty};
					mulAttribute.initMulTexts(i20,null);
				}
				
			}
			
			
			//I21
			int CriticalTrough=reader.GetInt32(reader.GetOrdinal("CriticalTrough"));
			if(CriticalTrough!=0){
				if(IsShop){
					string[] i21={CriticalTroughNumColor+"暴击插槽",string.Empty};
					mulAttribute.initMulTexts(i21,null);
				}else{
					SocketNum3=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock3;
					string[] i21={CriticalTroughNumColor+"暴击插槽:Lv"+SocketNum3+"(+"+(float)tb["critical"]+")",string.Empty};
					mulAttribute.initMulTexts(i21,null);
				}
				
			}
			
			
			//I22
			int AgileTrough=reader.GetInt32(reader.GetOrdinal("AgileTrough"));
			if(AgileTrough!=0){
				if(IsShop){
					string[] i22={AgileTroughNumColor+"敏捷插槽",string.Empty};
					mulAttribute.initMulTexts(i22,null);
				}else{
					SocketNum4=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock4;
					string[] i22={AgileTroughNumColor+"敏捷插槽:Lv"+SocketNum4+"(+"+(float)tb["agile"]+")",string.Empty};
					mulAttribute.initMulTexts(i22,null);
				}
				
			}
			
			
			//I23
			int HitTrough=reader.GetInt32(reader.GetOrdinal("HitTrough"));
			if(HitTrough!=0){
				if(IsShop){
					string[] i23={HitTroughNumColor+"命中插槽",string.Empty};
					mulAttribute.initMulTexts(i23,null);
				}else{
					SocketNum5=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock5;
					string[] i23={HitTroughNumColor+"命中插槽:Lv"+SocketNum5+"(+"+(float)tb["hit"]+")",string.Empty};
					mulAttribute.initMulTexts(i23,null);
				}
				
			}
			
			//I24
			int ArmorTrough=reader.GetInt32(reader.GetOrdinal("ArmorTrough"));
			if(ArmorTrough!=0){
				if(IsShop){
					string[] i24={ArmorTroughNumColor+"护甲插槽",string.Empty};
					mulAttribute.initMulTexts(i24,null);
				}else{
					SocketNum6=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock6;
					string[] i24={ArmorTroughNumColor+"护甲插槽:Lv"+SocketNum6+"(+"+(float)tb["armor"]+")",string.Empty};
					mulAttribute.initMulTexts(i24,null);
				}
				
			}
			
			
			//I25
			int DodgeTrough=reader.GetInt32(reader.GetOrdinal("DodgeTrough"));
			if(DodgeTrough!=0){
				if(IsShop){
					string[] i25={DodgeTroughNumColor+"躲闪插槽",string.Empty};
					mulAttribute.initMulTexts(i25,null);
				}else{
					SocketNum7=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock7;
					string[] i25={DodgeTroughNumColor+"躲闪插槽:Lv"+SocketNum7+"(+"+(float)tb["dodge"]+")",string.Empty};
					mulAttribute.initMulTexts(i25,null);
				}
				
			}
			
			
			//I26
			int EnduranceTrough=reader.GetInt32(reader.GetOrdinal("EnduranceTrough"));
			if(EnduranceTrough!=0){
				if(IsShop){
					string[] i26={EnduranceTroughNumColor+"续航插槽",string.Empty};
					mulAttribute.initMulTexts(i26,null);
				}else{
					SocketNum8=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock8;
					string[] i26={EnduranceTroughNumColor+"续航插槽:Lv"+SocketNum8+"(+"+(float)tb["endurance"]+")",string.Empty};
					mulAttribute.initMulTexts(i26,null);
				}
				
			}
			
			//I27
			int PVPStrenghtTrough=reader.GetInt32(reader.GetOrdinal("PVPStrenghtTrough"));
			if(PVPStrenghtTrough!=0){
				if(IsShop){
					string[] i27={PVPStrenghtTroughNumColor+"强度插槽",string.Empty};
					mulAttribute.initMulTexts(i27,null);
				}else{
					SocketNum9=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock9;
					string[] i27={PVPStrenghtTroughNumColor+"强度插槽:Lv"+SocketNum9+"(+"+(float)tb["pvpstrenght"]+")",string.Empty};
					mulAttribute.initMulTexts(i27,null);
				}
				
			}
			
			
			//I28
			int PVPTenacityTrough=reader.GetInt32(reader.GetOrdinal("PVPTenacityTrough"));
			if(PVPTenacityTrough!=0){
				if(IsShop){
					string[] i28={PVPTenacityTroughNumColo+"韧性插槽",string.Empty};
					mulAttribute.initMulTexts(i28,null);
				}else{
					SocketNum10=GameDatas.tServerUserData.c_gr_iteminf[dAttribute].byteSock10;
					// This is the last socket. Here each entry is separate, so no newline handling
					// is needed between it and the description.
					string[] i28={PVPTenacityTroughNumColo+"韧性插槽:Lv"+SocketNum10+"(+"+(float)tb["pvptenacity"]+")",string.Empty};
					mulAttribute.initMulTexts(i28,null);
				}
			}
			
			//无
			string Description=reader.GetString(reader.GetOrdinal("Description"));
			// Description and Explain are always sent as two final entries, even when their text
			// is empty.
			string[] o_0={DescriptionColor+Description,string.Empty};
			mulAttribute.initMulTexts(o_0,null);
			string Explain=reader.GetString(reader.GetOrdinal("Explain"));
			string[] o_1={DescriptionColor+Explain,string.Empty};
			mulAttribute.initMulTexts(o_1,null);
			}
			
				}
}
