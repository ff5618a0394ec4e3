/*
 * Shows one guide entry: a decoded UTF-16 name, a date built from its numeric parts, and a button
 * that carries the entry id for a caller's handler.
 */
using UnityEngine;

public class GongLueItem : MonoBehaviour {

	public SpriteText TextName;
	public SpriteText date;
	public UIButton seegonglueBtn;
	public void SetNameText(byte[] _name){
		TextName.Text="[#ffea00]"+GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_name))+"[#]";
	}
	
	public void SetDateText(ushort _year, byte _month, byte _day) {
        
        // Parts print unpadded, so month 3 shows as 3 and not 03.
        date.Text = "[#1ffdd6]" + _year + " / " + _month + " / " + _day + "[#]";
    }
	
	public void SetBtnInfo(uint _zhanbaoId,EZValueChangedDelegate _del){
		
		seegonglueBtn.Data = (int)_zhanbaoId;
		seegonglueBtn.SetValueChangedDelegate(_del);
	}
}
