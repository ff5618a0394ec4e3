/*
 * Fills a player-info panel with an occupation icon, name, level, occupation, country, office,
 * rank, online state and area. Occupation and office names come from the local SQLite database
 * through ClientSqllite.db. The other fields come from fixed text or the passed values, each
 * behind the same color tag.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class LookUser : MonoBehaviour
{

    public SimpleSprite _OccSprite;
    public SpriteText _NameInfo;
    public SpriteText _LevelInfo;
    public SpriteText _OccInfo;
    public SpriteText _GuoJiaInfo;
    public SpriteText _GuanZhiInfo;
    public SpriteText _PaiHangInfo;
    public SpriteText _StateInfo;
    public SpriteText _DiQuInfo;


    /// <summary>
    /// Id 0 and unknown ids leave no texture, so the renderer is turned off; a later valid id
    /// turns it back on. Ids 1 to 6 load a resource named by the number.
    /// </summary>
    public void SetOccSprite(int occId)
    {
        Texture2D newTexture = null;

        switch (occId)
        {

            case 0:
                newTexture = null;
                break;
            case 1:
                newTexture = Resources.Load("" + occId) as Texture2D;
                break;
            case 2:
                newTexture = Resources.Load("" + occId) as Texture2D;
                break;
            case 3:
                newTexture = Resources.Load("" + occId) as Texture2D;
                break;
            case 4:
                newTexture = Resources.Load("" + occId) as Texture2D;
                break;
            case 5:
                newTexture = Resources.Load("" + occId) as Texture2D;
                break;
            case 6:
                newTexture = Resources.Load("" + occId) as Texture2D;
                break;
        }

        if (newTexture != null)
        {
            this._OccSprite.renderer.material.mainTexture = newTexture;
            this._OccSprite.renderer.enabled = true;

            
        }
        else
        {
            this._OccSprite.renderer.enabled = false;
        }
    }

    public void SetNameInfo(string _Name)
    {
        // The name follows the same color tag used by the other labels.
        this._NameInfo.Text = "[#FF6600]" + _Name;
    }

    public void SetLevelInfo(int _Level)
    {
        this._LevelInfo.Text = "[#FF6600]" + _Level;
    }

    public void SetOccInfo(int _OccId)
    {

        // The text is cleared first, so an id with no row shows nothing; with several rows the
        // last one wins.
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT OccupationName FROM DT_Occupation WHERE OccupationId = '" + _OccId + "'");
        _OccInfo.Text = string.Empty;
        while (reader.Read())
        {
            _OccInfo.Text = "[#FF6600]" + reader.GetString(reader.GetOrdinal("OccupationName"));
            Debug.Log("职业名称 " + _OccInfo.Text);
        }
    }

    public void SetGuoJiaInfo(int _GuoJiaId)
    {
        // Ids 0 to 4 map to fixed names; any other id leaves the previous text.
        switch (_GuoJiaId)
        {
            case 0:
                this._GuoJiaInfo.Text = "[#FF6600]新手";
                break;
            case 1:
                this._GuoJiaInfo.Text = "[#FF6600]魏";
                break;
            case 2:
                this._GuoJiaInfo.Text = "[#FF6600]蜀";
                break;
            case 3:
                this._GuoJiaInfo.Text = "[#FF6600]吴";
                break;
            case 4:
                this._GuoJiaInfo.Text = "[#FF6600]系统";
                break;
        }
    }

    public void SetGuanZhiInfo(int _GuanZhi)
    {

        // The text is not cleared here, so a level with no row keeps whatever was shown before;
        // with several rows the last one remains.
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT Name FROM DT_GvrnmntInf WHERE Level = '" + _GuanZhi + "'");

        while (reader.Read())
        {
            string gunazhiinfo = reader.GetString(reader.GetOrdinal("Name"));

            this._GuanZhiInfo.Text =  "[#FF6600]" + gunazhiinfo;

            Debug.Log("官职名称 " + this._GuanZhiInfo.Text);
        }

        

    }

    public void SetPaiHangInfo(int _PaiHang)
    {
        this._PaiHangInfo.Text = "[#FF6600]" + _PaiHang;
    }

    public void SetStateInfo(int _State)
    {
      

        string state = string.Empty;

        // Only -1 counts as offline; every other value, including 0, shows online.
        if ( _State == -1 )
        {
            state = "不在线";

        }
        else
        {
            state = "在线";
        }

         this._StateInfo.Text = "[#FF6600]" + state;
    }

    public void SetDiQuInfo(int _DiQu)
    {
        // Integer division groups 16 areas per page, numbered from 1: 0 to 15 give page 1, 16
        // gives page 2 and 35 gives page 3.
        this._DiQuInfo.Text = "[#FF6600]第" + ((_DiQu / 16)+1) + "页";
        Debug.Log("地区名称 " + this._DiQuInfo.Text);
    }
}
