/*
 * One daily-task row with a text label, a button that carries an int array as data, two status
 * sprites whose textures follow the task state, and a selection highlight. SetSelectSpriteRender
 * only records the wanted highlight state. Update applies that state on the next frame while the
 * component runs, and it changes the object only when its active state differs.
 */
using UnityEngine;

public class TaskDayItem : MonoBehaviour
{
    public SimpleSprite _Result_Sprite;
    public SimpleSprite _Finish_Sprite;
    private Texture2D _Result_Sprite2D;
    private Texture2D _Finish_Sprite2D;


    public SimpleSprite _Select_Sprite;
   
    public SpriteText _DlyTaskInfo;
    public UIListButton _listButton;

    public bool isRender;

    public void SetButtonDelegate(EZValueChangedDelegate del, int[] Data)
    {
        this._listButton.SetValueChangedDelegate(del);
        // The array stays on the button, so the value-changed handler can read it from the
        // control.
        this._listButton.Data = Data;
    }

    /// <summary>
    /// Checks the flag every frame, so the highlight follows isRender even when the field is set
    /// directly.
    /// </summary>
    void Update()
    {
        if (!isRender)
        {
            if (this._Select_Sprite.gameObject.active == true)
            {
                this._Select_Sprite.gameObject.active = false;
            }
        }
        else
        {
            if (this._Select_Sprite.gameObject.active == false)
            {
                this._Select_Sprite.gameObject.active = true;
            }
        }
    }

    public void setSpriteText(string str)
    {
        _DlyTaskInfo.Text = str;
    }

    public void SetSprite(DAYJOB_STATE_TYPE daySata)
    {
        // Each state sets both sprites; WAIT and BEGIN share one finish texture and END uses
        // another. Any other value changes nothing.
        switch (daySata)
        {
            case DAYJOB_STATE_TYPE.WAIT:
                this._Result_Sprite.renderer.material.mainTexture = Resources.Load("_View_RenWu/16") as Texture2D;
                this._Finish_Sprite.renderer.material.mainTexture = Resources.Load("_View_RenWu/11") as Texture2D;
                break;
            case DAYJOB_STATE_TYPE.BEGIN:
                this._Result_Sprite.renderer.material.mainTexture = Resources.Load("_View_RenWu/08") as Texture2D;
                this._Finish_Sprite.renderer.material.mainTexture = Resources.Load("_View_RenWu/11") as Texture2D;
                break;
            case DAYJOB_STATE_TYPE.END:
                this._Result_Sprite.renderer.material.mainTexture = Resources.Load("_View_RenWu/09") as Texture2D;
                this._Finish_Sprite.renderer.material.mainTexture = Resources.Load("_View_RenWu/10") as Texture2D;
                break;

        }

    }

    public void SetSelectSpriteRender(bool bIs)
    {
        // Only records the state; Update shows or hides the highlight on the next frame.
        this.isRender = bIs;

       
    }
}
