/*
 * Drives one row of a creation-condition list: a condition label, a met or unmet status text, a
 * clear button with its label, and an append-queue button. Each setter stores its state in a
 * private field and applies it to the child objects at once. OnEnable reads those fields back, so
 * a row set up while inactive, or hidden and shown again, returns to its last state. The status
 * text is restored only after setSpriteBool has run once.
 */
using UnityEngine;

public class CdItemCreate : MonoBehaviour
{
    public SpriteText _Cd_InFo;          //创建条件
    public SpriteText _create_No;        //未完成
    public SpriteText _create_Yes;       //完成

    public UIListButton _ClearBtn;      //清除按钮
    public SpriteText _ClearBtn_Info;   //清除文本

    public UIListButton _Zeng_Jia_Dui_Lie;//增加队列

    /// <summary>
    /// Last value passed to setSpriteBool; it picks which status label OnEnable restores.
    /// </summary>
    private bool spritebool;
    /// <summary>
    /// Color-tagged status text as last built; it stays null until setSpriteBool runs.
    /// </summary>
    private string spriteBoolText;


    /// <summary>
    /// Last value passed to setClearFlag, which OnEnable applies again.
    /// </summary>
    private bool clearflag;

    /// <summary>
    /// Whether the append-queue button is shown; OnEnable applies it, so setting it directly takes
    /// effect on the next enable.
    /// </summary>
    public bool isAppedButton;
  


    public void setSpriteInfo(string str)
    {
        this._Cd_InFo.Text = str;
    } //设置提示文本

    public void SetAppendBuuttonActive( bool b )
    {
        this.isAppedButton = b;

        this._Zeng_Jia_Dui_Lie.gameObject.active= b;
    }

    public void SetAppendBuildQueue( EZValueChangedDelegate del )
    {
        this._Zeng_Jia_Dui_Lie.SetValueChangedDelegate(del);
    }
    

    /// <summary>
    /// A met condition gets one fixed color tag; an unmet one gets one of two tags chosen by
    /// IsCreate, where 0 takes one tag and any other value, such as 1, takes the other.
    /// </summary>
    public void setSpriteBool(bool b, string str, byte IsCreate)  //设置条件文本
    {
        this.spritebool = b;
        if (spritebool)
        { 
            this.spriteBoolText = "[#567f00]" + str;
            this._create_Yes.Text = this.spriteBoolText;
            this._create_Yes.gameObject.SetActiveRecursively(true);
            this._create_No.gameObject.SetActiveRecursively(false);
        }
        else
        {

            string spitedonotext = string.Empty;
            if ( IsCreate ==  0 )
            {
                spitedonotext = "[#ff0000]";
            }
            else
            {
                spitedonotext = "[#0277d2]";
            }

            this.spriteBoolText = spitedonotext + str;
            this._create_No.Text = this.spriteBoolText; 

            // This branch reactivates _create_No, which an earlier met condition may have hidden.
            this._create_No.gameObject.SetActiveRecursively(true);
            this._create_Yes.gameObject.SetActiveRecursively(false);
        }
    }

    public void setClearFlag(bool b) //设置清除条件
    {
        this.clearflag = b;
        if (clearflag)
        {
            // The control is enabled and the object activated together, so the button both shows
            // and responds.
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
    /// Data is stored on the button, so the value-changed handler can read it back from the control
    /// it receives.
    /// </summary>
    public void setClearBtnDelegate(int Data, 
        EZValueChangedDelegate del)   //设置清除回调
    {
        this._ClearBtn.SetValueChangedDelegate(del);
		this._ClearBtn.Data = Data;
    }
    
    void OnEnable()
    {
        if ( !this.isAppedButton )
        {
            this._Zeng_Jia_Dui_Lie.gameObject.active = false;
        }
        else
        {
            this._Zeng_Jia_Dui_Lie.gameObject.active = true;
        }

        // Skipped until setSpriteBool has run; then the stored text goes back on its label and the
        // opposite label is hidden.
        if (this.spriteBoolText != null)
        {
            if (spritebool)
            {
                this._create_Yes.Text = this.spriteBoolText;
                this._create_No.gameObject.SetActiveRecursively(false);
            }
            else
            {
                this._create_No.Text = this.spriteBoolText;
                this._create_Yes.gameObject.SetActiveRecursively(false);

            }
        }

        // Applies setClearFlag's effect again from the stored flag.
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
