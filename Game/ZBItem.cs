/*
 * Fills one battle record line with a result, a rank and an elapsed-time label, and tags its
 * button with a record id for the caller's handler.
 */
using UnityEngine;

public class ZBItem : MonoBehaviour
{

    public SpriteText winOrLose;
    public SpriteText paiMing;
    public SpriteText shiJian;
    public UIButton zbBtn;

    public void ClearData()
    {
        winOrLose.Text = string.Empty;
        paiMing.Text = string.Empty;
        shiJian.Text = string.Empty;
        this.zbBtn.Data = 0;
    }
    public void SetWinOrLose(int _tempData)
    {
        // Zero shows the loss text, and any other value shows the win text.
        if (_tempData == 0)
        {
            winOrLose.Text = "[#09dbd9]输[#]";
        }
        else
        {
            winOrLose.Text = "[#f90d1d]赢[#]";
            
        }
    }
    public void SetTime(int _tempData)
    {
        // The input is counted in minutes: 43200 is 30 days and 1440 is one day. Example: 2000
        // gives 2000 / 1440 = 1 and shows 1 day ago; 90 shows 1 hour ago; 45000 shows the fixed 30
        // days ago label; zero or negative shows 1 minute ago.
        int _days = 30 * 24 * 60;
        int _hours = 24 * 60;
        int _minute = 60;
        int _minute_1 = 1;

        if ((_tempData / _days) > 0)
        {
            shiJian.Text = "[#f9d19b]30天前[#]";
        }
        else if ((_tempData / _hours) > 0)
        {
            int _hour = _tempData / _hours;
            shiJian.Text = "[#f9d19b]" + _hour + "天前[#]";

        }
        else if ((_tempData / _minute) > 0)
        {
            int _hour = _tempData / _minute;
            shiJian.Text = "[#f9d19b]" + _hour + "小时前[#]";

        }
        else if ((_tempData / _minute_1) > 0)
        {
            int _hour = _tempData / _minute_1;
            shiJian.Text = "[#f9d19b]" + _hour + "分钟前[#]";
            Debug.Log(">>>>>>>>>>>> _tempData / _minute_1: "+_tempData / _minute_1);
        }
        else
        {
            shiJian.Text = "[#f9d19b]1分钟前[#]";
        }
    }
    public void SetPaiMing(int _tempData)
    {
        paiMing.Text = "[#f9d19b]" + _tempData + "[#]";
    }

    public void SetBtnListener(int _tempId, EZValueChangedDelegate _tempDel)
    {
        this.zbBtn.Data = _tempId;
        this.zbBtn.SetValueChangedDelegate(_tempDel);
    }
}
