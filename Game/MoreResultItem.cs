/*
 * Fills one player line of a battle result list. SetInfo resets the line with Init, copies the win
 * flag from View_More, and uses it to pick a green or a grey color tag for every text. A country
 * flag is shown only for countries 1 to 3, a nonzero reputation value is split into an amount and
 * a country label, and the item name is read by id from the local SQLite table DT_EqpmntInf.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class MoreResultItem : MonoBehaviour {
	public SimpleSprite country;
	public SpriteText TextName;
	public SpriteText level;
	public SpriteText energy;
	public SpriteText goods;
	public SpriteText honor;
	public SpriteText shengwang;

	[HideInInspector]
	public bool _isWinOrLose;
	public void Init(){
		_isWinOrLose = false;
		country.Color = Color.clear;
		TextName.Text = string.Empty;
		level.Text = string.Empty;
		energy.Text = string.Empty;
		goods.Text = string.Empty;
		honor.Text = string.Empty;
		shengwang.Text = string.Empty;
	}
	public void SetInfo(byte _country, byte[] _name, ushort _level, uint _energy, uint _goods, uint _honor, uint _shengwang){
		Init();
		_isWinOrLose = View_More._isWinOrLose;
			string _tempcountryText = string.Empty;
			// Only cases 1 to 3 load a flag texture and make the sprite visible; any other country
			// leaves it transparent from Init.
			switch(_country){
			case 0:
				_tempcountryText = string.Empty;
				break;
			case 1:
				_tempcountryText = "魏国";
				country.Color = Color.white;
				country.renderer.material.mainTexture = Resources.Load("Contty/1") as Texture2D;
				break;
			case 2:
				_tempcountryText = "蜀国";
				country.Color = Color.white;
				country.renderer.material.mainTexture = Resources.Load("Contty/2") as Texture2D;
				break;
			case 3:
				_tempcountryText = "吴国";
				country.Color = Color.white;
				country.renderer.material.mainTexture = Resources.Load("Contty/3") as Texture2D;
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
		if(_isWinOrLose == true){
			TextName.Text 	= "[#9bdc00]"+GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_name))+"[#]";
			level.Text 		= "[#9bdc00]"+_level+"[#]";
			energy.Text 	= "[#9bdc00]"+_energy+"[#]";
			
			honor.Text 		= "[#00e692]"+_honor+"[#]";
		}else{
			TextName.Text 	= "[#c3c3c3]"+GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_name))+"[#]";
			level.Text 		= "[#c3c3c3]"+_level+"[#]";
			energy.Text 	= "[#c3c3c3]"+_energy+"[#]";

			honor.Text 		= "[#c3c3c3]"+_honor+"[#]";
		}
		int temp = 0;
		temp = (int)_shengwang;
		// A nonzero value packs the amount in the hundreds and above and the country in the last
		// two digits, which count from 0 here and not from 1 as in the switch above. Example: 1502
		// gives 1502 / 100 = 15 and 1502 % 100 = 2, shown as 15 with the third country's label. A
		// remainder above 6 gives empty parentheses.
		if(temp!=0)
		{
			int ne = 0;
			ne = temp % 100;	//the last
			string country = string.Empty;
			switch(ne)
			{
			case 0:
				country = "魏国";
				break;
			case 1:
				country = "蜀国";
				break;
			case 2:
				country = "吴国";
				break;
			case 3:
				country = "皇族护卫";
				break;
			case 4:
				country = "西域";
				break;
			case 5:
				country = "仙道酬勤";
				break;
			case 6:
				country = "隐蔽居士";
				break;
			default :
				break;
			}
			if (_isWinOrLose == true)
			{
				shengwang.Text 	= "[#00e692]"+_shengwang/100+"("+country+")[#]";
			}else{
				shengwang.Text 	= "[#c3c3c3]"+_shengwang/100+"("+country+")[#]";
			}		
			
		}else{
			if (_isWinOrLose == true)
			{
				shengwang.Text 	= "[#00e692]"+_shengwang+"[#]";
			}else{
				shengwang.Text 	= "[#c3c3c3]"+_shengwang+"[#]";
			}
						
		}
		Debug.Log("^^^^^^^^^^^^^^^^^^^^_shengwang ; "+ _shengwang);
		Debug.Log("^^^^^^^^^^^^^^^^^^^^shengwang.Text ; "+ shengwang.Text);
		
		// If several rows match, the last one wins; if none match, goods keeps the empty text set
		// by Init.
		string _sql_first = "select * from DT_EqpmntInf where ID = '"+ _goods +"'";
		SqliteDataReader sdr = ClientSqllite.db.ExecuteQuery(_sql_first);
		while(sdr.Read()){
			if(_isWinOrLose == true){
				goods.Text	= "[#9bdc00]"+ sdr.GetString(sdr.GetOrdinal("Name"))+"[#]";
			}else{
				goods.Text	= "[#c3c3c3]"+ sdr.GetString(sdr.GetOrdinal("Name"))+"[#]";
			}
		}
	}
}
