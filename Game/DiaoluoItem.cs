/*
 * Shows one drop entry's picture and label, and on click opens a DiaoLuoPanelControl detail panel
 * for that item. Listener relies on the ID and picture number stored by SetDiaoLuoInfo, so
 * SetDiaoLuoInfo must run first.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class DiaoluoItem : MonoBehaviour
{
    public SimpleSprite diaoluoPicture;
    public SpriteText diaoluoText;
    public UIButton diaoluoBtn;
    public GameObject diaoluoGoodsInfoPanelPrefab;
    int _tempBianHao;
    /// <summary>
    /// Shared by all entries; it holds only the most recently opened panel.
    /// </summary>
    public static GameObject _tempObj = null;
    public void SetDiaoLuoInfo(int _tempId,string _tempText)
    {
        // Reset so that an ID with no row loads "Equip/0"; if several rows match, the last row's
        // ImageId wins.
        _tempBianHao = 0;
        SqliteDataReader reader_goodsAttribute = ClientSqllite.db.ExecuteQuery("select * from DT_EqpmntInf where ID = '" + _tempId + "'");
        while (reader_goodsAttribute.Read())
        {
            _tempBianHao = reader_goodsAttribute.GetInt32(reader_goodsAttribute.GetOrdinal("ImageId"));            
        }
        diaoluoPicture.renderer.material.mainTexture = Resources.Load("Equip/" + _tempBianHao) as Texture2D;
        diaoluoText.Text = _tempText;
        diaoluoBtn.Data = _tempId;
        diaoluoBtn.SetValueChangedDelegate(Listener);
    }

    public void Listener(IUIObject obj)
    {
        int _tempId = (int)diaoluoBtn.Data;
        Debug.Log("00000000000000000000 : "+_tempId);
        _tempObj = ((GameObject)Instantiate(diaoluoGoodsInfoPanelPrefab));
        DiaoLuoPanelControl infoPanel = _tempObj.GetComponent<DiaoLuoPanelControl>();
        // Passes the cached picture number and the label shown here, then places the panel at the
        // clicked control's position.
        infoPanel.SetOneGoodsInfo(_tempId,_tempBianHao,diaoluoText.Text);
		_tempObj.transform.position = obj.transform.position;
    }
}
