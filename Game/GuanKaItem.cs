/*
 * Drives a row of stage slots, where index i picks the same slot in each parallel array. A slot
 * shows a star bar, an icon texture chosen from the item id, and its name drawn twice, once plain
 * and once in a frame color, and a slot can be blanked out as a whole.
 */
using UnityEngine;

public class GuanKaItem : MonoBehaviour
{

    public UIProgressBar[] xingji_shows;
    public UIButton[] itemButtons;
    public SimpleSprite[] itemSprites;
    public SimpleSprite[] itemNameFrameOneSprites;
    public SpriteText[] itemNameText;
    public SpriteText[] itemNameTextFrame;
    public void setSpriteRender(int i, bool isRender)
    {
        // Only true has an effect: it makes every part of the slot transparent and disables its
        // button, while false restores nothing.
        if (isRender)
        {
            this.itemButtons[i].Color = Color.clear;
            this.itemButtons[i].controlIsEnabled = false;
            this.itemSprites[i].Color = Color.clear;
            this.itemNameFrameOneSprites[i].Color = Color.clear;
            this.itemNameText[i].Color = Color.clear;
            this.itemNameTextFrame[i].Color = Color.clear;
            this.xingji_shows[i].Color = Color.clear;
        }
    }
    public void SetXingJi(int i, int _xingji)
    {
        // Stars map onto the 0 to 1 bar value, so 3 stars give 0.6.
        xingji_shows[i].Value = (float)_xingji / 5;
    }
    public void setSpriteTexture(int i, int itemId,string _itemName)
    {
        string _spriteName = string.Empty;
        // Ids 1 to 8 and 12 to 19 pair up by an offset of 11 onto one texture each, ids 9 to 11
        // and 20 to 22 share one, and every other id falls back to a default.
        if (itemId == 1 || itemId == 12)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/87";
        }
        else if (itemId == 2 || itemId == 13)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/86";
        }
        else if (itemId == 3 || itemId == 14)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/83";
        }
        else if (itemId == 4 || itemId == 15)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/81";
        }
        else if (itemId == 5 || itemId == 16)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/84";
        }
        else if (itemId == 6 || itemId == 17)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/85";
        }
        else if (itemId == 7 || itemId == 18)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/89";
        }
        else if (itemId == 8 || itemId == 19)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/82";
        }
        else if (itemId == 9 || itemId == 10 || itemId == 11 || itemId == 20 || itemId == 21 || itemId == 22)
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/90";
        }
        else
        {
            _spriteName = "_View_ZhengZhan/_view_guanka/80";
        }


        Texture2D Temp_b = Resources.Load(_spriteName) as Texture2D;
        // Returns before changing anything if the texture fails to load, the name is null or
        // empty, or the slot's text or icon is missing.
        if (Temp_b == null || _itemName == null || _itemName == string.Empty || this.itemNameText[i] == null || this.itemSprites[i] == null)
        {
            return;
        }
        this.itemSprites[i].renderer.material.mainTexture = Temp_b;
        this.itemNameText[i].Text = "[#4e301d]" + _itemName + "[#]";
        this.itemNameTextFrame[i].Text = "[#fdd84f]" + _itemName + "[#]";
    }
	// Use this for initialization
	void Start () {
	
	}
	
	
}
