/*
 * Drives a creation-condition row like the create variant, but without an append-queue button.
 * Setters store the condition result, status text and clear flag in private fields and show them
 * at once. OnEnable restores them from those fields when the row becomes active again. The status
 * text is restored only after setSpriteBool has run, because it stays null until then.
 */
using UnityEngine;

public class CdItemNormal : MonoBehaviour
{

    public SpriteText _Cd_InFo;          //创建条件
    public SpriteText _create_Yes;       //完成
    public SpriteText _create_No;        //未完成

    public UIListButton _ClearBtn;      //清除按钮
    public SpriteText _ClearBtn_Info;   //清除文本

    private bool spritebool;
    /// <summary>
    /// Stays null until setSpriteBool runs, which makes OnEnable skip the status labels.
    /// </summary>
    private string spriteBoolText;


    private bool clearflag;

  

    public void setSpriteInfo(string str)
    {
        _Cd_InFo.Text = str;
    } //设置提示文本


    void Update()
    {

    }

    /// <summary>
    /// A met condition gets one fixed color tag before str; an unmet one gets one of two tags,
    /// chosen by IsCreate being 0 or any other value.
    /// </summary>
    public void setSpriteBool(bool b, string str, byte IsCreate)  //设置条件文本
    {
        this.spritebool = b;
        if (spritebool)
        {

            this.spriteBoolText = "[#567f00]" + str;
            _create_Yes.Text = this.spriteBoolText;
            _create_Yes.gameObject.SetActiveRecursively(true);
            _create_No.gameObject.SetActiveRecursively(false);
        }
        else
        {

            string spitedonotext = string.Empty;
            if (IsCreate == 0)
            {
                spitedonotext = "[#ff0000]";
            }
            else
            {
                spitedonotext = "[#0277d2]";
            }

            this.spriteBoolText = spitedonotext + str;
            _create_No.Text = this.spriteBoolText;

            // Hides the "yes" text and shows the "no" text.
            _create_Yes.gameObject.SetActiveRecursively(false);
            _create_No.gameObject.SetActiveRecursively(true);
        }
    }

    public void setClearFlag(bool b) //设置清除条件
    {
        this.clearflag = b;
        if (clearflag)
        {
            this._ClearBtn.controlIsEnabled = true;
            this._ClearBtn.gameObject.SetActiveRecursively(true);
            _ClearBtn_Info.gameObject.SetActiveRecursively(true);
            _ClearBtn_Info.Text = "[#567f00]可清除";
        }
        else
        {
            this._ClearBtn.controlIsEnabled = false;
            _ClearBtn.gameObject.SetActiveRecursively(false);
            _ClearBtn_Info.gameObject.SetActiveRecursively(false);
        }

    }


    /// <summary>
    /// The Data value stays on the button, so the value-changed handler can read it from the
    /// control.
    /// </summary>
    public void setClearBtnDelegate(int Data,
        EZValueChangedDelegate del)   //设置清除回调
    {
        this._ClearBtn.SetValueChangedDelegate(del);
		this._ClearBtn.Data = Data;
    }

    void OnEnable()
    {
        // The stored text goes back on the label it belongs to, and the opposite label is hidden.
        if (this.spriteBoolText != null)
        {
            if (spritebool)
            {
                _create_Yes.Text = this.spriteBoolText;
                _create_No.gameObject.SetActiveRecursively(false);
            }
            else
            {
                _create_No.Text = this.spriteBoolText;
                _create_Yes.gameObject.SetActiveRecursively(false);

            }
        }

        // Repeats setClearFlag's effect from the stored flag, so the button's enabled state and
        // visibility match it after re-enabling.
        if (clearflag)
        {
            this._ClearBtn.controlIsEnabled = true;
            this._ClearBtn.gameObject.SetActiveRecursively(true);
            _ClearBtn_Info.gameObject.SetActiveRecursively(true);
            _ClearBtn_Info.Text = "[#567f00]可清除";
        }
        else
        {
            this._ClearBtn.controlIsEnabled = false;
            _ClearBtn.gameObject.SetActiveRecursively(false);
            _ClearBtn_Info.gameObject.SetActiveRecursively(false);

        }
    }

}
