/*
 * Fills one team-list row. SetDWItemInfo sets the name, the first-attack mark and the player
 * count, then wires the button so its handler can read the table number back from Data.
 */
using UnityEngine;
using System.Text;

public class DuiWuItem : MonoBehaviour
{
	public UIButton duiwuBtn;
	public SpriteText dw_bili;
	public SpriteText dw_or;
	public SpriteText dw_Text;
	public void SetDWItemInfo(byte[] _name, ushort _table_num, EZValueChangedDelegate _del, int _shouci, int _playerNums)
	{
		SetDZName(_name);
		SetShouCi(_shouci);
		SetBili(_playerNums);
		SetBtnInfo(_table_num, _del);
	}
	
	public void SetBtnInfo(ushort _table_num, EZValueChangedDelegate _del)
	{
		duiwuBtn.Data = (int)_table_num;//將桌號綁定到Button上
		duiwuBtn.SetValueChangedDelegate(_del);//為Button添加事件
	}
	
	public void SetDZName(byte[] _name)
	{
		// The name bytes are decoded as UTF-16 through Encoding.Unicode and passed through
		// GameTools.CstringZero before the text is wrapped in colour tags.
		dw_Text.Text = "[#4e301d]"+GameTools.CstringZero(System.Text.Encoding.Unicode.GetString(_name))+"[#]";
	}
	
	public void SetShouCi(int _shouci)
	{
		// 0 clears the mark, 1 shows it, and any other value leaves the previous text.
		switch (_shouci)
		{
			case 0:
				dw_or.Text = string.Empty;
				break;
			case 1:
				dw_or.Text = "[#4e301d]首次攻击[#]";
				break;
			default:
				break;
		}
	}
	
	public void SetBili(int _playerNums)
	{
		// The player count is shown out of five, so 3 gives "3/5".
		dw_bili.Text = "[#4e301d]"+_playerNums+"/5[#]";
	}
}
