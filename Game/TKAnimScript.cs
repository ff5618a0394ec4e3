/*
 * Plays the peek animation for one card slot and shows what the card holds. Start spawns
 * packedSpriteObj near the card back and starts a repeating fade of _tkbg_out. When the fade
 * reaches zero, the object destroys itself and dispatches a message carrying markID, so the flip
 * screen can reset that slot. SetPaiInfo, which the creator calls right after instantiation, fills
 * the revealed face with the reward's texture and text.
 */
using System;
using UnityEngine;
using Mono.Data.Sqlite;

public class TKAnimScript : MonoBehaviour {
    public GameObject _tkroot;
    public SimpleSprite _tkbg_out;
    public SimpleSprite _good;
    public SimpleSprite _goodbg;
    public SpriteText _goodsinfo;
    [HideInInspector]
    public int markID;

    /// <summary>
    /// Current alpha of _tkbg_out, counted down from 1 to 0.
    /// </summary>
    private float colorA;

    public  GameObject packedSpriteObj;


    void Start()
    {
        colorA = 1;


        Vector3 vec3 = _tkbg_out.transform.position;

        // Lowers z by 20, so the spawned packedSpriteObj sits at a different depth from the card
        // back.
        vec3.z -= 20;
        GameObject magic_core = (GameObject)UnityEngine.Object.Instantiate(this.packedSpriteObj, vec3, Quaternion.identity);

        // The fade starts after 0.5 seconds and steps every 0.01 seconds.
        InvokeRepeating("TouMing", 0.5f, 0.01f);
    }
    public void TouMing()
    {
        // Alpha drops by 0.01 per call, so roughly 100 calls take it from 1 to 0.
        colorA -= .01f;
        _tkbg_out.SetColor(new Color(_tkbg_out.color.r,_tkbg_out.color.g,_tkbg_out.color.b,colorA));

        if (colorA <= 0)
        {
            CancelInvoke("TouMing");
            // The object is removed 2 seconds later. The dispatched message carries markID as its
            // payload, which FanPai_Global's branch for message 2 reads to clear this slot.
            Destroy(gameObject, 2);
            //发送消息 当完成偷看 可以删除3个牌以后的精灵
            MessageDispatcher.Instance().DispatchMessage(2.0f, -1, 253, 2, (MonoBehaviour)null, (object)markID, (object)null);
            UnityEngine.Debug.Log("************************************************");
        }
    }

    public void SetPaiInfo(int _type,int typeValue)
    {
        // The background is hidden by default and made white only for type 0, so resource cards
        // show no background.
        _goodbg.Color = UnityEngine.Color.clear;
        switch (_type)
        {
            case 0:
                _goodbg.Color = UnityEngine.Color.white;
                //输出文字描述


                string fanpaitext = string.Empty;
                int imgid = 0;
                // Takes Name and ImageId from the last matching row. With no match, imgid stays 0
                // and the name stays empty.
                using (SqliteDataReader dr = ClientSqllite.db.ExecuteQuery("SELECT  * FROM DT_EqpmntInf WHERE ID='" + typeValue + "'"))
                {
                    while (dr.Read())
                    {
                        fanpaitext = dr.GetString(dr.GetOrdinal("Name"));
                        imgid = dr.GetInt32(dr.GetOrdinal("ImageId"));
                    }

                   
                }

                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("Equip/" + imgid);

                // The texture is loaded a second time to read its size, and the sprite is set up
                // with that width and height.
                Texture2D temp = Resources.Load("Equip/" + imgid) as Texture2D;

                float widthTemp = temp.width;
                float heightTemp = temp.height;

                _good.Setup(widthTemp, heightTemp, UnityEngine.Vector2.zero, new UnityEngine.Vector2(widthTemp, heightTemp));



                _goodsinfo.Text = "[#00ff00]装备:\n    " + fanpaitext + "[#]"; 
                break;
            // Types 1 to 6 use the same numbers as FanPai_Global's reward switch. Each loads a
            // fixed texture and shows the amount inside green colour markup. An unknown type
            // changes nothing except hiding the background.
            case 1:
              
                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("_View_FanPai/15");
                
                _goodsinfo.Text = "[#00ff00]金币:\n    " +typeValue+ "[#]";
                break;
            case 2:
                
                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("_View_FanPai/16");
                _goodsinfo.Text = "[#00ff00]银币:\n    " + typeValue + "[#]";
                break;
            case 3:
                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("_View_FanPai/10");
                _goodsinfo.Text = "[#00ff00]粮食:\n    " + typeValue + "[#]"; 
                break;
            case 4:
                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("_View_FanPai/11");
                _goodsinfo.Text = "[#00ff00]魔法:\n    " + typeValue + "[#]"; 
                break;
            case 5:
                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("_View_FanPai/12");
                _goodsinfo.Text = "[#00ff00]能量:\n    " + typeValue + "[#]"; 
                break;
            case 6:
                _good.renderer.material.mainTexture = (Texture2D)Resources.Load("_View_FanPai/13");
                _goodsinfo.Text = "[#00ff00]荣誉:\n    " + typeValue + "[#]"; 
                break;
            default:
                break;
        }

    }
}
