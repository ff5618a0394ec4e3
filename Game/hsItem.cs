/*
 * Fills one list row with a name, a count, a completed-of-total count and a navigation button
 * label, and can recolor the row. The navigation button's handler and its int data are attached or
 * detached through the delegate methods.
 */
using UnityEngine;

public class hsItem : MonoBehaviour
{
    public SpriteText _NameText;
    public SpriteText _OneCountText;
    public SpriteText _CompleteCountText;
    public SpriteText _NavButtonText;

    public UIListButton _NavButton;

    public void UpdateName( string _Name )
    {
        _NameText.Text = _Name;
    }

    public void UpdateOneCount( int count  )
    {
        _OneCountText.Text = count.ToString();
    }

    public void UpdateCompleteCount( int leftCount, int rightCount  )
    {
        // For example, 3 and 5 show "3/5".
        _CompleteCountText.Text = leftCount +"/"+ rightCount;
    }

    public void UpdateNavButton( string _Info )
    {
        _NavButtonText.Text = _Info;
    }

    public void SetNavButtonDelegate( EZValueChangedDelegate del, int data )
    {
        // The data is set before the handler is attached, so the handler can read it from the
        // control.
        this._NavButton.Data = data;
        this._NavButton.SetValueChangedDelegate(del);
    }

    /// <summary>
    /// Also overwrites the button's Data with the passed value before removing the handler.
    /// </summary>
    public void RemoveNavButtonDelegate( EZValueChangedDelegate del, int data )
    {
        this._NavButton.Data = data;
        this._NavButton.RemoveValueChangedDelegate(del);
    }


    /// <summary>
    /// When IsObutton is true only the button is recolored; otherwise all four labels and the
    /// button take the color.
    /// </summary>
    public void UpdateItemColor( Color _color ,bool IsObutton)
    {
        if(IsObutton)
        {
            this._NavButton.SetColor(_color);
        }
        else
        {
            this._NameText.SetColor(_color);
            this._OneCountText.SetColor(_color);
            this._CompleteCountText.SetColor(_color);
            this._NavButtonText.SetColor(_color);

            this._NavButton.SetColor(_color);
        }
       
        
    }
        

}
