/*
 * Fills one row of a team panel in which each public array holds one widget per member slot, and
 * every method takes the slot index into those arrays. SetBtnsInfo is the entry point: it runs
 * each field setter for a slot, tags the slot's ready toggle with its index and sets the toggle
 * state. Talent names are read from the local SQLite table DT_Talent, and job and country names
 * come from fixed switch tables. Update polls the toggles every frame and shows or hides each
 * slot's jiuxu sprite to match.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class DuiYuanInfoItem : MonoBehaviour {
	
	public SpriteText[] tianfus;
	public SpriteText[] names;	
	public SpriteText[] zhiyes;
	public SpriteText[] lvs;
	public SpriteText[] countries;
	public SpriteText[] ILvs;
    public UIStateToggleBtn[] readyBtns;
	public SimpleSprite[] jiuxus;
	
	/// <summary>
	/// Blanks every text of the slot and hides its jiuxu sprite, though the next Update shows the
	/// sprite again if that slot's toggle is still in the Ready state.
	/// </summary>
	public void ClearInfo(int _index){
		
		tianfus[_index].Text=string.Empty;
		names[_index].Text=string.Empty;
		zhiyes[_index].Text=string.Empty;
		lvs[_index].Text=string.Empty;
		countries[_index].Text=string.Empty;
		ILvs[_index].Text=string.Empty;
		jiuxus[_index].gameObject.active=false;
	}
	public void SetBtnsInfo(int _index,int _tianfus,byte[] _names,int _zhiye,int _level,int _country,int _ItemLevel,int _readyState){
		
		SetTianfuTexture(_index,_tianfus);
		
		SetNameText(_index,_names);
		
		SetZhiyeText(_index,_zhiye);
		
		SetDengjiText(_index,_level);
		
		SetCountryText(_index,_country);
		
		SetZhuangdengText(_index,_ItemLevel);
		
		// Storing the slot index in the toggle's Data lets one delegate, attached to several
		// toggles through SetBtnsListener, tell which slot changed.
		SetReadyBtnData(_index);
		InitBtn(_index,_readyState);
	}
	
	public void InitBtn(int _index,int _state){
		UIStateToggleBtn uistb = readyBtns[_index];
		
		uistb.SetToggleState(_state);
		
	}
	
	public void SetBtnsListener(int _index,EZValueChangedDelegate _del){
		AutoSpriteControlBase asc = readyBtns[_index];
		asc.SetValueChangedDelegate(_del);
	}
	public void ResetBtns(int _index,EZValueChangedDelegate _del){
		AutoSpriteControlBase asc = readyBtns[_index];
		asc.RemoveValueChangedDelegate(_del);
	}
	
	public void BtnControlEnabled(int _index,bool _bool){
		readyBtns[_index].controlIsEnabled = _bool;	
	}
	
	public void SetReadyBtnData(int _index){
		readyBtns[_index].Data = _index;
	}
	
	public void SetTianfuTexture(int _index,int _tianfus){
		// Zero means no talent and clears the text; any other id is looked up by TalentID, where
		// the last matching row wins and no match leaves the earlier text in place.
		if(_tianfus!=0){
			Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>tianfu ID : "+_tianfus);
    		string _tempSql = "SELECT TalentName " +
        						" FROM DT_Talent WHERE TalentID = '"+_tianfus+"'";
            SqliteDataReader _temp_sqliteDR = ClientSqllite.db.ExecuteQuery(_tempSql);
			while(_temp_sqliteDR.Read()){
            	string _tempName = _temp_sqliteDR.GetString(_temp_sqliteDR.GetOrdinal("TalentName"));
				tianfus[_index].Text = "[#4e301d]"+_tempName+"[#]";
			}
			_temp_sqliteDR.Close();
		}else{
			tianfus[_index].Text = string.Empty;
		}
		
	}
	
	public void SetNameText(int _index,byte[] _names){
		
		// The name arrives as UTF-16 little-endian bytes and is decoded before display.
		string _tempName = GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_names));
		names[_index].Text = "[#4e301d]"+_tempName+"[#]";
	
	}
	
	public void SetZhiyeText(int _index,int _zhiye) {
		Debug.Log("职业Id  :::::: "+_zhiye);
		string _tempzhiye = string.Empty;
		// Only ids 1 to 6 have a job name; any other id leaves the text as the bare color tags.
		switch(_zhiye){
			case 1:
				_tempzhiye = "战士";
				break;
			case 2:
				_tempzhiye = "武僧";
				break;
			case 3:
				_tempzhiye = "圣贤";
				break;
			case 4:
				_tempzhiye = "医师";
				break;
			case 5:
				_tempzhiye = "祭司";
				break;
			case 6:
				_tempzhiye = "射手";
				break;
		}
		zhiyes[_index].Text = "[#4e301d]"+_tempzhiye+"[#]";
	}
	
	public void SetDengjiText(int _index,int _level){
		// Example: level 35 shows as Lv35 inside the same brown color tag used by every field of
		// the row.
		lvs[_index].Text = "[#4e301d]"+"Lv"+_level +"[#]";
		
	}
	
	public void SetCountryText(int _index,int _country){
		
			string _tempcountryText = string.Empty;
			switch(_country){
			case 0:
				_tempcountryText = string.Empty;
				break;
			case 1:
				_tempcountryText = "魏国";
				break;
			case 2:
				_tempcountryText = "蜀国";
				break;
			case 3:
				_tempcountryText = "吴国";
				break;
			case 4:
				_tempcountryText = "皇族护卫";
				break;
			case 5:
				_tempcountryText = "西域";
				break;
			case 6:
				_tempcountryText = "仙道酬勤";
				break;
			case 7:
				_tempcountryText = "隐蔽居士";
				break;
			}
		
		
		countries[_index].Text = "[#4e301d]"+_tempcountryText+"[#]";
	}
	
	public void SetZhuangdengText(int _index,int _itemLevel){
		
		ILvs[_index].Text = "[#4e301d]"+"Gs"+_itemLevel+"[#]";
		
	}
	public void JiuxuActive(int _index,bool _bool) {
		jiuxus[_index].gameObject.active = _bool;
	}
	
	private void Update() {
		// Runs every frame, so visibility set through JiuxuActive lasts only until the next frame;
		// the fixed bound needs readyBtns and jiuxus to hold at least five entries.
		for(int i=0;i<5;i++){
			if(readyBtns[i].StateName == "Ready"){
				JiuxuActive(i,true);
			}else{
				JiuxuActive(i,false);
			}
		}
	}
	
}
