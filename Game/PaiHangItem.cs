/*
 * One ranking row. Setters write strings to its labels, and a current-player marker keeps its
 * visibility in isCurrRender so OnEnable can restore it.
 */
using UnityEngine;

public class PaiHangItem : MonoBehaviour
{
    public SpriteText userName;
    public SpriteText userLevel;
    public SpriteText userIntegration;
    public SpriteText userRanking;
    public bool isCurrRender;
    public SimpleSprite userCuttent;

    public void SetUserName(string strInfo)
    {
        userName.Text = strInfo;
    }
    public void SetUserLevel(string strInfo)
    {
        userLevel.Text = strInfo;
    }
    public void SetUserIntegration(string strInfo)
    {
        userIntegration.Text = strInfo;
    }

    public void SetUserRanking(string strInfo)
    {
        userRanking.Text = strInfo;
    }

   

   

    public int GetUserRanking()
    {
        // int.Parse throws if the label holds anything but an integer, such as added markup or an
        // empty string.
        return int.Parse(userRanking.Text);
    }

    public void SetCurrentSpriteRender(bool b)
    {
        this.isCurrRender = b;
        // The flag is stored as well as applied, so the marker keeps this state through the next
        // OnEnable.
        this.userCuttent.gameObject.active = isCurrRender;
    }
    public void OnEnable()
    {
        this.userCuttent.gameObject.active = this.isCurrRender;
    }
}
