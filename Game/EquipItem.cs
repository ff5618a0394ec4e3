/*
 * Shows an equipment icon. SetSpriteActive looks up the item's ImageId in DT_EqpmntInf, makes the
 * renderer visible and loads Equip/<ImageId> as its texture; when no row matches, the sprite stays
 * as it was. SetSpriteUnActive only hides the renderer.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class EquipItem : MonoBehaviour {

    public SimpleSprite _simple_sprite;

    public void SetSpriteActive(int _item_id)
    {
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT ImageId FROM DT_EqpmntInf WHERE ID= '" + _item_id + "'");
        while (reader.Read())
        {
            _simple_sprite.renderer.enabled = true;
            int image_id = reader.GetInt32(reader.GetOrdinal("ImageId"));
            Texture2D tex = (Texture2D)Resources.Load("Equip/" + image_id) as Texture2D;
            _simple_sprite.renderer.material.mainTexture = tex;
        }
    }

    public void SetSpriteUnActive()
    {
        _simple_sprite.renderer.enabled = false;
    }
}
