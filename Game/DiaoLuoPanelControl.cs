/*
 * Fills a pop-up panel with one equipment record read from the client SQLite table DT_EqpmntInf,
 * and closes the panel on request. SetOneGoodsInfo first calls Init to clear the picture, labels
 * and scroll list. It then loads the picture and queries the row by ID. For each row returned it
 * sets the coloured name and type and appends one prefab-built label row for each attribute worth
 * showing. The quality colour is kept in a field so a later row can reuse it after the scratch
 * colour has been overwritten. The panel's game object is destroyed either by the close button's
 * delegate or by Update once the shared static flag isKZ is set.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class DiaoLuoPanelControl : MonoBehaviour
{
    /// <summary>
    /// Close button; Init registers Listener on it, so pressing it destroys the whole panel.
    /// </summary>
    public UIButton disBtn;
	/// <summary>
	/// Receives one instantiated label row for each shown attribute, in the order the blocks run in
	/// SetOneGoodsInfo; Init empties it so rows from an earlier fill do not pile up.
	/// </summary>
	public UIScrollList infoList;
    public SimpleSprite goodsPhoto;
    public SpriteText goodsName;
    public SpriteText goodsType;
    /// <summary>
    /// Template for every attribute row. Each instance must carry a GuanKaInfoItem component, since
    /// every block calls GetComponent on it and uses the result at once.
    /// </summary>
    public GameObject infoLabelPrefab;
    /// <summary>
    /// Holds the component of the most recently added row only; each block overwrites it before
    /// setting that row's text and colour.
    /// </summary>
    [HideInInspector]
    public GuanKaInfoItem goodsInfoItem;

    /// <summary>
    /// Scratch colour that each block sets just before calling SetMaterial. It is overwritten many
    /// times in one fill and keeps its last value between calls.
    /// </summary>
    Color _tempColor;
    /// <summary>
    /// Copy of the quality colour taken right after the quality switch, so the name label and the
    /// explanation row share it even after _tempColor has been reused for the type label and the
    /// attribute rows.
    /// </summary>
    Color _taozhuangColor;

    /// <summary>
    /// Shared by every panel instance. Other code sets it to true to ask for a close, and Update
    /// sets it back to false after destroying the panel that saw it.
    /// </summary>
    [HideInInspector]
    public static bool isKZ = false;
    /// <summary>
    /// Resets the panel to an empty state and hooks up the close button. SetOneGoodsInfo calls it
    /// first, so a panel can be refilled without stale rows or text.
    /// </summary>
    public void Init()
    {
        // Cleared here and reloaded by SetOneGoodsInfo; if that lookup finds nothing, the picture
        // stays blank instead of showing the previous item.
        goodsPhoto.renderer.material.mainTexture = null;
        goodsName.Text = string.Empty;
        goodsType.Text = string.Empty;
        // Empties the rows left from an earlier fill before new ones are appended.
        infoList.ClearList(true);
        // Runs on every fill, so the delegate is set again each time SetOneGoodsInfo is called.
        disBtn.SetValueChangedDelegate(Listener);

        Debug.Log("%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%");
    }

    /// <summary>
    /// Builds the full item view. _goodsId selects the database row, _goodsBianHao picks the
    /// picture under Resources/Equip, and _goodsName is shown as given rather than read from the
    /// table. Rows are added only while the reader returns a record, so an ID with no match leaves
    /// a panel with just the picture.
    /// </summary>
    public void SetOneGoodsInfo(int _goodsId,int _goodsBianHao,string _goodsName)
    {
        // Must come first: without it the rows of the previous item would stay in the list, and
        // the new ones would be appended below them.
        Init();
        // The path is the folder plus the number, so 1023 gives "Equip/1023". A missing asset, or
        // one that is not a Texture2D, yields null through the as-cast and leaves the picture
        // blank.
        goodsPhoto.renderer.material.mainTexture = Resources.Load("Equip/" + _goodsBianHao) as Texture2D;

        // The ID is built into the query text as a quoted value. Every column below is then read
        // by its name through GetOrdinal.
        SqliteDataReader reader_goodsAttribute = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '" + _goodsId + "'");
        // Runs once for each matching row. With one record per ID this is a single pass; several
        // matches would overwrite the name and type and append another full set of rows each time.
        while (reader_goodsAttribute.Read())
        {
            goodsName.Text = _goodsName;
            int _tempQuality = 0;
            _tempQuality = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Quality"));
            // Maps quality 0 to 4 onto the name colour: white, green, blue, then two colours built
            // from explicit components.
            switch (_tempQuality)
            {
                case 0:
                    _tempColor = Color.white;
                    break;
                case 1:
                    _tempColor = Color.green;
                    break;
                case 2:
                    _tempColor = Color.blue;
                    break;
                case 3:
                    _tempColor = new Color(227f, 0f, 244f);
                    break;
                case 4:
                    _tempColor = new Color(255f, 137f, 0f);
                    break;
                // For a quality outside 0 to 4 the colour is left unchanged, so the name takes
                // whatever _tempColor last held, which may be a colour set during an earlier fill
                // of this panel.
                default:
                    break;
            }
            // Must happen before _tempColor is reused below; the explanation row near the end
            // reads this saved value instead of the scratch field.
            _taozhuangColor = _tempColor;
            goodsName.renderer.material.color = _taozhuangColor;
            int _tempType = 0; string _tempTypeName = string.Empty;
            _tempType = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Type"));
            // Maps slot type 0 to 7 onto the text of the type label.
            switch (_tempType)
            {
                case 0:_tempTypeName = "武器";
                    break;
                case 1: _tempTypeName = "头部";
                    break;
                case 2: _tempTypeName = "胸部";
                    break;
                case 3: _tempTypeName = "手部";
                    break;
                case 4: _tempTypeName = "脚部";
                    break;
                case 5: _tempTypeName = "披风";
                    break;
                case 6: _tempTypeName = "饰品";
                    break;
                case 7: _tempTypeName = "道具";
                    break;
                // Any other type leaves the type label empty.
                default:
                    break;
            }
            goodsType.Text = _tempTypeName;
            //装备类型
            _tempColor = new Color(255f, 137f, 0f);
            // The type label always gets this same fixed colour, whatever the item's quality.
            goodsType.renderer.material.color = _tempColor;
            //职业限制
            int _tempProfessionLimit = 0;
            _tempProfessionLimit = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("ProfessionLimit"));
            // Zero means no class restriction and adds no row; values 1 to 6 each name one class.
            if (_tempProfessionLimit != 0)
            {
                string _tempProName = string.Empty;
                switch (_tempProfessionLimit)
                {
                    case 1:_tempProName = "职业 : 战士";
                        break;
                    case 2: _tempProName = "职业 : 武僧";
                        break;
                    case 3: _tempProName = "职业 : 圣贤";
                        break;
                    case 4: _tempProName = "职业 : 医师";
                        break;
                    case 5: _tempProName = "职业 : 祭司";
                        break;
                    case 6: _tempProName = "职业 : 射手";
                        break;
                    // A nonzero value outside 1 to 6 still adds the row, with empty text, because
                    // the row is built after the switch whatever it matched.
                    default:
                        break;
                }//职业限制
                // Every row below follows these same steps: instantiate the prefab, add it to the
                // list, fetch its GuanKaInfoItem, then set its text and colour.
                GameObject goodsItem = ((GameObject)Instantiate(infoLabelPrefab));//职业限制
                infoList.AddItem(goodsItem);//职业限制
                goodsInfoItem = goodsItem.GetComponent<GuanKaInfoItem>();//职业限制
                goodsInfoItem.SetTextInfo(_tempProName);//职业限制
                //职业限制
                _tempColor = Color.yellow;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备需求等级
            int _tempEquipRequireLv = 0;
            // Required level and item level are shown unconditionally, even when zero, unlike the
            // optional stats below; a value of 20 here shows as "需要 : 20级".
            _tempEquipRequireLv = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("CharacterLevel"));
            GameObject goodsItem1 = ((GameObject)Instantiate(infoLabelPrefab));//装备需求等级
            infoList.AddItem(goodsItem1);//装备需求等级
            goodsInfoItem = goodsItem1.GetComponent<GuanKaInfoItem>();//装备需求等级
            goodsInfoItem.SetTextInfo("需要 : " + _tempEquipRequireLv + "级");//装备需求等级
            //装备需求等级
            _tempColor = Color.yellow;
            goodsInfoItem.SetMaterial(_tempColor);
            //装备装等
            int _tempEquipLv = 0;
            _tempEquipLv = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Level"));
            GameObject goodsItem1a = ((GameObject)Instantiate(infoLabelPrefab));//装备装等
            infoList.AddItem(goodsItem1a);//装备装等
            goodsInfoItem = goodsItem1a.GetComponent<GuanKaInfoItem>();//装备装等
            goodsInfoItem.SetTextInfo("装等 : " + _tempEquipLv);//装备装等
            //装备装等
            _tempColor = Color.yellow;
            goodsInfoItem.SetMaterial(_tempColor);
            //Begin装备伤害　最小值　最大值
            int _tempMinDamage = 0;
            int _tempMaxDamage = 0;
            _tempMinDamage = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("MinDamage"));
            _tempMaxDamage = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("MaxDamage"));
            // Shown when either bound is nonzero: min 0 and max 15 gives "伤害 : 0-15", while both
            // zero hides the row.
            if (_tempMaxDamage != 0 || _tempMinDamage != 0)
            {
                GameObject goodsItem2 = ((GameObject)Instantiate(infoLabelPrefab));//装备伤害　最小值　最大值
                infoList.AddItem(goodsItem2);//装备伤害　最小值　最大值
                goodsInfoItem = goodsItem2.GetComponent<GuanKaInfoItem>();//装备伤害　最小值　最大值
                goodsInfoItem.SetTextInfo("伤害 : " + _tempMinDamage + "-" + _tempMaxDamage);//装备伤害　最小值　最大值
                //装备伤害　最小值　最大值
                _tempColor = Color.blue;
                goodsInfoItem.SetMaterial(_tempColor);
            }//End装备伤害　最小值　最大值
            //装备速度
            int _tempEquipSpeed = 0;
            _tempEquipSpeed = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Speed"));
            // 100 is treated as the unremarkable value and hidden. Any other value, 0 included,
            // adds a row; 120 shows as "速度 : 120".
            if (_tempEquipSpeed != 100)
            {
                GameObject goodsItem4 = ((GameObject)Instantiate(infoLabelPrefab));//装备速度
                infoList.AddItem(goodsItem4);//装备速度
                goodsInfoItem = goodsItem4.GetComponent<GuanKaInfoItem>();//装备速度
                goodsInfoItem.SetTextInfo("速度 : " + _tempEquipSpeed);//装备速度
                //装备速度
                _tempColor = Color.blue;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备生命
            int _tempEquipLife = 0;
            _tempEquipLife = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Life"));
            // From here on the stat blocks share one rule: a row appears for any nonzero value,
            // negative ones included, shown as "name : value" in one shared colour.
            if (_tempEquipLife != 0)
            {
                GameObject goodsItem5 = ((GameObject)Instantiate(infoLabelPrefab));//装备生命
                infoList.AddItem(goodsItem5);//装备生命
                goodsInfoItem = goodsItem5.GetComponent<GuanKaInfoItem>();//装备生命
                goodsInfoItem.SetTextInfo("生命 : " + _tempEquipLife);//装备生命
                //装备生命
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备力量
            int _tempEquipPower = 0;
            _tempEquipPower = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Power"));
            if (_tempEquipPower != 0)
            {
                GameObject goodsItem6 = ((GameObject)Instantiate(infoLabelPrefab));//装备力量
                infoList.AddItem(goodsItem6);//装备力量
                goodsInfoItem = goodsItem6.GetComponent<GuanKaInfoItem>();//装备力量
                goodsInfoItem.SetTextInfo("力量 : " + _tempEquipPower);//装备力量
                //装备力量
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备法伤
            int _tempEquipMethodInjury = 0;
            _tempEquipMethodInjury = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("MethodInjury"));
            if (_tempEquipMethodInjury != 0)
            {
                GameObject goodsItem7 = ((GameObject)Instantiate(infoLabelPrefab));//装备法伤
                infoList.AddItem(goodsItem7);//装备法伤
                goodsInfoItem = goodsItem7.GetComponent<GuanKaInfoItem>();//装备法伤
                goodsInfoItem.SetTextInfo("法伤 : " + _tempEquipMethodInjury);//装备法伤
                //装备法伤
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备智力
            int _tempEquipIntelligence = 0;
            _tempEquipIntelligence = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Intelligence"));
            if (_tempEquipIntelligence != 0)
            {
                GameObject goodsItem8 = ((GameObject)Instantiate(infoLabelPrefab));//装备智力
                infoList.AddItem(goodsItem8);//装备智力
                goodsInfoItem = goodsItem8.GetComponent<GuanKaInfoItem>();//装备智力
                goodsInfoItem.SetTextInfo("智力 : " + _tempEquipIntelligence);//装备智力
                //装备智力
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备暴击
            int _tempEquipCrit = 0;
            _tempEquipCrit = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Crit"));
            if (_tempEquipCrit != 0)
            {
                GameObject goodsItem9 = ((GameObject)Instantiate(infoLabelPrefab));//装备暴击
                infoList.AddItem(goodsItem9);//装备暴击
                goodsInfoItem = goodsItem9.GetComponent<GuanKaInfoItem>();//装备暴击
                goodsInfoItem.SetTextInfo("暴击 : " + _tempEquipCrit);//装备暴击
                //装备暴击
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备敏捷
            int _tempEquipAgile = 0;
            _tempEquipAgile = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Agile"));
            if (_tempEquipAgile != 0)
            {
                GameObject goodsItem10 = ((GameObject)Instantiate(infoLabelPrefab));//装备敏捷
                infoList.AddItem(goodsItem10);//装备敏捷
                goodsInfoItem = goodsItem10.GetComponent<GuanKaInfoItem>();//装备敏捷
                goodsInfoItem.SetTextInfo("敏捷 : " + _tempEquipAgile);//装备敏捷
                //装备敏捷
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备命中
            int _tempEquipHit = 0;
            _tempEquipHit = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Hit"));
            if (_tempEquipHit != 0)
            {
                GameObject goodsItem11 = ((GameObject)Instantiate(infoLabelPrefab));//装备命中
                infoList.AddItem(goodsItem11);//装备命中
                goodsInfoItem = goodsItem11.GetComponent<GuanKaInfoItem>();//装备命中
                goodsInfoItem.SetTextInfo("命中 : " + _tempEquipHit);//装备命中
                //装备命中
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备护甲
            int _tempEquipArmor = 0;
            _tempEquipArmor = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Armor"));
            if (_tempEquipArmor != 0)
            {
                GameObject goodsItem12 = ((GameObject)Instantiate(infoLabelPrefab));//装备护甲
                infoList.AddItem(goodsItem12);//装备护甲
                goodsInfoItem = goodsItem12.GetComponent<GuanKaInfoItem>();//装备护甲
                goodsInfoItem.SetTextInfo("护甲 : " + _tempEquipArmor);//装备护甲
                //装备护甲
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备躲闪
            int _tempEquipDodge = 0;
            _tempEquipDodge = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Dodge"));
            if (_tempEquipDodge != 0)
            {
                GameObject goodsItem13 = ((GameObject)Instantiate(infoLabelPrefab));//装备躲闪
                infoList.AddItem(goodsItem13);//装备躲闪
                goodsInfoItem = goodsItem13.GetComponent<GuanKaInfoItem>();//装备躲闪
                goodsInfoItem.SetTextInfo("躲闪 : " + _tempEquipDodge);//装备躲闪
                //装备躲闪
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备续航
            int _tempEquipEndurance = 0;
            _tempEquipEndurance = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Endurance"));
            if (_tempEquipEndurance != 0)
            {
                GameObject goodsItem14 = ((GameObject)Instantiate(infoLabelPrefab));//装备续航
                infoList.AddItem(goodsItem14);//装备续航
                goodsInfoItem = goodsItem14.GetComponent<GuanKaInfoItem>();//装备续航
                goodsInfoItem.SetTextInfo("续航 : " + _tempEquipEndurance);//装备续航
                //装备续航
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备韧性
            int _tempEquipToughness = 0;
            _tempEquipToughness = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Toughness"));
            if (_tempEquipToughness != 0)
            {
                GameObject goodsItem15 = ((GameObject)Instantiate(infoLabelPrefab));//装备韧性
                infoList.AddItem(goodsItem15);//装备韧性
                goodsInfoItem = goodsItem15.GetComponent<GuanKaInfoItem>();//装备韧性
                goodsInfoItem.SetTextInfo("韧性 : " + _tempEquipToughness);//装备韧性
                //装备韧性
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备冰伤
            int _tempEquipLceInjury = 0;
            // Column names such as LceInjury, WindLnjury and ToLnjury are used exactly as spelled;
            // GetOrdinal finds a column only when the name given here matches the table's column
            // name.
            _tempEquipLceInjury = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("LceInjury"));
            if (_tempEquipLceInjury != 0)
            {
                GameObject goodsItem16 = ((GameObject)Instantiate(infoLabelPrefab));//装备冰伤
                infoList.AddItem(goodsItem16);//装备冰伤
                goodsInfoItem = goodsItem16.GetComponent<GuanKaInfoItem>();//装备冰伤
                goodsInfoItem.SetTextInfo("冰伤 : " + _tempEquipLceInjury);//装备冰伤
                //装备冰伤
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备火伤
            int _tempEquipFireInjury = 0;
            _tempEquipFireInjury = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("FireInjury"));
            if (_tempEquipFireInjury != 0)
            {
                GameObject goodsItem17 = ((GameObject)Instantiate(infoLabelPrefab));//装备火伤
                infoList.AddItem(goodsItem17);//装备火伤
                goodsInfoItem = goodsItem17.GetComponent<GuanKaInfoItem>();//装备火伤
                goodsInfoItem.SetTextInfo("火伤 : " + _tempEquipFireInjury);//装备火伤
                //装备火伤
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备风伤
            int _tempEquipWindLnjury = 0;
            _tempEquipWindLnjury = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("WindLnjury"));
            if (_tempEquipWindLnjury != 0)
            {
                GameObject goodsItem18 = ((GameObject)Instantiate(infoLabelPrefab));//装备风伤
                infoList.AddItem(goodsItem18);//装备风伤
                goodsInfoItem = goodsItem18.GetComponent<GuanKaInfoItem>();//装备风伤
                goodsInfoItem.SetTextInfo("风伤 : " + _tempEquipWindLnjury);//装备风伤
                //装备风伤
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备地伤
            int _tempEquipToLnjury = 0;
            _tempEquipToLnjury = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("ToLnjury"));
            if (_tempEquipToLnjury != 0)
            {
                GameObject goodsItem19 = ((GameObject)Instantiate(infoLabelPrefab));//装备地伤
                infoList.AddItem(goodsItem19);//装备地伤
                goodsInfoItem = goodsItem19.GetComponent<GuanKaInfoItem>();//装备地伤
                goodsInfoItem.SetTextInfo("地伤 : " + _tempEquipToLnjury);//装备地伤
                //装备地伤
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备抗性
            int _tempEquipResistance = 0;
            _tempEquipResistance = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("Resistance"));
            if (_tempEquipResistance != 0)
            {
                GameObject goodsItem20 = ((GameObject)Instantiate(infoLabelPrefab));//装备抗性
                infoList.AddItem(goodsItem20);//装备抗性
                goodsInfoItem = goodsItem20.GetComponent<GuanKaInfoItem>();//装备抗性
                goodsInfoItem.SetTextInfo("抗性 : " + _tempEquipResistance);//装备抗性
                //装备抗性
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备冰抗
            int _tempEquipLceResistance = 0;
            _tempEquipLceResistance = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("LceResistance"));
            if (_tempEquipLceResistance != 0)
            {
                GameObject goodsItem21 = ((GameObject)Instantiate(infoLabelPrefab));//装备冰抗
                infoList.AddItem(goodsItem21);//装备冰抗
                goodsInfoItem = goodsItem21.GetComponent<GuanKaInfoItem>();//装备冰抗
                goodsInfoItem.SetTextInfo("冰抗 : " + _tempEquipLceResistance);//装备冰抗
                //装备冰抗
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备火抗
            int _tempEquipFireResistance = 0;
            _tempEquipFireResistance = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("FireResistance"));
            if (_tempEquipFireResistance != 0)
            {
                GameObject goodsItem22 = ((GameObject)Instantiate(infoLabelPrefab));//装备火抗
                infoList.AddItem(goodsItem22);//装备火抗
                goodsInfoItem = goodsItem22.GetComponent<GuanKaInfoItem>();//装备火抗
                goodsInfoItem.SetTextInfo("火抗 : " + _tempEquipFireResistance);//装备火抗
                //装备火抗
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备风抗
            int _tempEquipWindResistance = 0;
            _tempEquipWindResistance = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("WindResistance"));
            if (_tempEquipWindResistance != 0)
            {
                GameObject goodsItem23 = ((GameObject)Instantiate(infoLabelPrefab));//装备风抗
                infoList.AddItem(goodsItem23);//装备风抗                
                goodsInfoItem = goodsItem23.GetComponent<GuanKaInfoItem>();//装备风抗
                goodsInfoItem.SetTextInfo("风抗 : " + _tempEquipWindResistance);//装备风抗
                //装备风抗
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备地抗
            int _tempEquipToResistance = 0;
            _tempEquipToResistance = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("ToResistance"));
            if (_tempEquipToResistance != 0)
            {
                GameObject goodsItem24 = ((GameObject)Instantiate(infoLabelPrefab));//装备地抗
                infoList.AddItem(goodsItem24);//装备地抗                
                goodsInfoItem = goodsItem24.GetComponent<GuanKaInfoItem>();//装备地抗
                goodsInfoItem.SetTextInfo("地抗 : " + _tempEquipToResistance);//装备地抗
                //装备地抗
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备精通
            int _tempEquipProficientIn = 0;
            _tempEquipProficientIn = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("ProficientIn"));
            if (_tempEquipProficientIn != 0)
            {
                GameObject goodsItem25 = ((GameObject)Instantiate(infoLabelPrefab));//装备精通
                infoList.AddItem(goodsItem25);//装备精通
                goodsInfoItem = goodsItem25.GetComponent<GuanKaInfoItem>();//装备精通
                goodsInfoItem.SetTextInfo("精通 : " + _tempEquipProficientIn);//装备精通
                //装备精通
                _tempColor = new Color(0f, 255f, 202f);
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备力量插槽
            int _tempEquipPowerTrough = 0;
            _tempEquipPowerTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("PowerTrough"));
            // Socket blocks differ from the stat blocks. They test for a value above zero, so zero
            // and negative counts add nothing, and the row shows only the socket's name in red,
            // never the count; a value of 2 still yields a single "力量插槽" row.
            if (_tempEquipPowerTrough > 0)
            {
                GameObject goodsItem26 = ((GameObject)Instantiate(infoLabelPrefab));//装备力量插槽
                infoList.AddItem(goodsItem26);//装备力量插槽
                goodsInfoItem = goodsItem26.GetComponent<GuanKaInfoItem>();//装备力量插槽
                goodsInfoItem.SetTextInfo("力量插槽");//装备力量插槽
                //装备力量插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备智力插槽
            int _tempEquipBrainsTrough = 0;
            _tempEquipBrainsTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("BrainsTrough"));
            if (_tempEquipBrainsTrough > 0)
            {
                GameObject goodsItem27 = ((GameObject)Instantiate(infoLabelPrefab));//装备智力插槽
                infoList.AddItem(goodsItem27);//装备智力插槽
                goodsInfoItem = goodsItem27.GetComponent<GuanKaInfoItem>();//装备智力插槽
                goodsInfoItem.SetTextInfo("智力插槽");//装备智力插槽
                //装备智力插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备暴击插槽
            int _tempEquipCriticalTrough = 0;
            _tempEquipCriticalTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("CriticalTrough"));
            if (_tempEquipCriticalTrough > 0)
            {
                GameObject goodsItem28 = ((GameObject)Instantiate(infoLabelPrefab));//装备暴击插槽
                infoList.AddItem(goodsItem28);//装备暴击插槽
                goodsInfoItem = goodsItem28.GetComponent<GuanKaInfoItem>();//装备暴击插槽
                goodsInfoItem.SetTextInfo("暴击插槽");//装备暴击插槽
                //装备暴击插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备敏捷插槽
            int _tempEquipAgileTrough = 0;
            _tempEquipAgileTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("AgileTrough"));
            if (_tempEquipAgileTrough > 0)
            {
                GameObject goodsItem29 = ((GameObject)Instantiate(infoLabelPrefab));//装备敏捷插槽
                infoList.AddItem(goodsItem29);//装备敏捷插槽
                goodsInfoItem = goodsItem29.GetComponent<GuanKaInfoItem>();//装备敏捷插槽
                goodsInfoItem.SetTextInfo("敏捷插槽");//装备敏捷插槽
                //装备敏捷插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备命中插槽
            int _tempEquipHitTrough = 0;
            _tempEquipHitTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("HitTrough"));
            if (_tempEquipHitTrough > 0)
            {
                GameObject goodsItem30 = ((GameObject)Instantiate(infoLabelPrefab));//装备命中插槽
                infoList.AddItem(goodsItem30);//装备命中插槽
                goodsInfoItem = goodsItem30.GetComponent<GuanKaInfoItem>();//装备命中插槽
                goodsInfoItem.SetTextInfo("命中插槽");//装备命中插槽
                //装备命中插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备护甲插槽
            int _tempEquipArmorTrough = 0;
            _tempEquipArmorTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("ArmorTrough"));
            if (_tempEquipArmorTrough > 0)
            {
                GameObject goodsItem31 = ((GameObject)Instantiate(infoLabelPrefab));//装备护甲插槽
                infoList.AddItem(goodsItem31);//装备护甲插槽
                goodsInfoItem = goodsItem31.GetComponent<GuanKaInfoItem>();//装备护甲插槽
                goodsInfoItem.SetTextInfo("护甲插槽");//装备护甲插槽
                //装备护甲插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备躲闪插槽
            int _tempEquipDodgeTrough = 0;
            _tempEquipDodgeTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("DodgeTrough"));
            if (_tempEquipDodgeTrough > 0)
            {
                GameObject goodsItem32 = ((GameObject)Instantiate(infoLabelPrefab));//装备躲闪插槽
                infoList.AddItem(goodsItem32);//装备躲闪插槽
                goodsInfoItem = goodsItem32.GetComponent<GuanKaInfoItem>();//装备躲闪插槽
                goodsInfoItem.SetTextInfo("躲闪插槽");//装备躲闪插槽
                //装备躲闪插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备续航插槽
            int _tempEquipEnduranceTrough = 0;
            _tempEquipEnduranceTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("EnduranceTrough"));
            if (_tempEquipEnduranceTrough > 0)
            {
                GameObject goodsItem33 = ((GameObject)Instantiate(infoLabelPrefab));//装备续航插槽
                infoList.AddItem(goodsItem33);//装备续航插槽
                goodsInfoItem = goodsItem33.GetComponent<GuanKaInfoItem>();//装备续航插槽
                goodsInfoItem.SetTextInfo("续航插槽");//装备续航插槽
                //装备续航插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //PVP强度插槽
            int _tempEquipPVPStrenghtTrough = 0;
            // The two PVP socket blocks follow the same above-zero rule and red colour as the
            // sockets before them.
            _tempEquipPVPStrenghtTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("PVPStrenghtTrough"));
            if (_tempEquipPVPStrenghtTrough > 0)
            {
                GameObject goodsItem34 = ((GameObject)Instantiate(infoLabelPrefab));//PVP强度插槽
                infoList.AddItem(goodsItem34);//PVP强度插槽
                goodsInfoItem = goodsItem34.GetComponent<GuanKaInfoItem>();//PVP强度插槽
                goodsInfoItem.SetTextInfo("PVP强度插槽");//PVP强度插槽
                //PVP强度插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //PVP韧性插槽
            int _tempEquipPVPTenacityTrough = 0;
            _tempEquipPVPTenacityTrough = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("PVPTenacityTrough"));
            if (_tempEquipPVPTenacityTrough > 0)
            {
                GameObject goodsItem35 = ((GameObject)Instantiate(infoLabelPrefab));//PVP韧性插槽
                infoList.AddItem(goodsItem35);//PVP韧性插槽
                goodsInfoItem = goodsItem35.GetComponent<GuanKaInfoItem>();//PVP韧性插槽
                goodsInfoItem.SetTextInfo("PVP韧性插槽");//PVP韧性插槽
                //PVP韧性插槽
                _tempColor = Color.red;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备说明
            string _tempExplain = string.Empty;
            // Read as text and compared only with string.Empty, so any non-empty text, whitespace
            // included, produces a row.
            _tempExplain = reader_goodsAttribute.GetString(reader_goodsAttribute.GetOrdinal("Explain"));
            if (!_tempExplain.Equals(string.Empty))
            {
                Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&_temExplain : "+_tempExplain);
                GameObject goodsItem36 = ((GameObject)Instantiate(infoLabelPrefab));//装备说明
                infoList.AddItem(goodsItem36);//装备说明
                goodsInfoItem = goodsItem36.GetComponent<GuanKaInfoItem>();//装备说明
                // The "(0/3)" suffix is fixed text added to every explanation, not a value
                // computed from any column.
                goodsInfoItem.SetTextInfo(_tempExplain+"(0/3)");//装备说明
                // Uses the quality colour saved before the scratch colour was reused, so this row
                // matches the item name.
                goodsInfoItem.SetMaterial(_taozhuangColor);
            }
            //装备附加信息
            string _tempAddition = string.Empty;
            _tempAddition = reader_goodsAttribute.GetString(reader_goodsAttribute.GetOrdinal("Addition"));
            // Extra text, shown in grey, only when it is not empty.
            if (!_tempAddition.Equals(string.Empty))
            {
                GameObject goodsItem38 = ((GameObject)Instantiate(infoLabelPrefab));//装备附加信息
                infoList.AddItem(goodsItem38);//装备附加信息
                goodsInfoItem = goodsItem38.GetComponent<GuanKaInfoItem>();//装备附加信息
                goodsInfoItem.SetTextInfo(_tempAddition);//装备附加信息
                //装备附加信息
                _tempColor = Color.gray;
                goodsInfoItem.SetMaterial(_tempColor);
            }
            //装备描述
            string _tempDescription = string.Empty;
            _tempDescription = reader_goodsAttribute.GetString(reader_goodsAttribute.GetOrdinal("Description"));
            if (!_tempDescription.Equals(string.Empty))
            {
                GameObject goodsItem39 = ((GameObject)Instantiate(infoLabelPrefab));//装备描述
                infoList.AddItem(goodsItem39);//装备描述
                goodsInfoItem = goodsItem39.GetComponent<GuanKaInfoItem>();//装备描述
                // Two leading tabs indent the description against the other rows.
                goodsInfoItem.SetTextInfo("\t\t"+_tempDescription);//装备描述
                //装备描述
                _tempColor = Color.yellow;
                goodsInfoItem.SetMaterial(_tempColor);
            }
        }
    }
    /// <summary>
    /// Delegate registered on the close button by Init; it destroys this panel's game object.
    /// </summary>
    public void Listener(IUIObject obj)
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Polls the static flag every frame. The flag is set back to false straight after the destroy,
    /// so each time it is raised, only the first panel whose Update sees it closes.
    /// </summary>
    void Update()
    {
        if (isKZ == true)
        {
            Destroy(gameObject);
            isKZ = false;
        }
    }
}
