/*
 * Plays a card flip and shows what the card holds. Start turns the root to 180° yaw. After 0.5 s
 * it rotates the root 20° every 0.1 s until the yaw is about 0. It then spawns packedSpriteObj
 * under _paiParent and sets _bool, and on the next Update a single message is sent to entity 253.
 * SetPaiInfo fills the card face: type 0 reads the equipment's name and image id from the
 * database, and types 1–6 load a fixed texture and show the amount.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class FPAnimScript : MonoBehaviour {

    public GameObject _fproot;
    public GameObject _paiParent;
    public SimpleSprite _goodbg;
    public SimpleSprite _good;
    public SpriteText _goodsinfo;

    [HideInInspector]
    public int markID;

    public GameObject packedSpriteObj;
    [HideInInspector]
    public GameObject _tempInstantiateObj;

     [HideInInspector]
    public bool _bool;
	void Start () {
        _bool = false;
        _fproot.transform.localEulerAngles = new Vector3(0, 180, 0);
        // From 180° in 20° steps it takes 9 ticks to reach 0, so the last one fires at 0.5 + 8 ×
        // 0.1 = 1.3 s.
        InvokeRepeating("RotateSelf", 0.5f, 0.1f);
	}
	
	void Update () {
        if (_bool)
        {
            // The spawn happens inside the invoke, so the message is sent from Update one frame
            // later. Entity 253 is the ID FanPai registers. The delay is 1 s and the sender is -1,
            // and the flag is cleared so the message is sent only once per flip.
            MessageDispatcher.Instance().DispatchMessage(1f, -1, 253, 3, null, null, null);
            _bool = false;
        }
	}
    void RotateSelf()
    {
        _fproot.transform.Rotate(Vector3.down*20);
        Debug.Log("_fproot.transform.localEulerAngles.y : " + _fproot.transform.localEulerAngles.y);

        // 180 is a multiple of 20, but float error can leave the angle just under 360 instead of 0,
        // which is why the test accepts anything within 10 degrees of 0 on either side.
        if (Mathf.Abs(Mathf.DeltaAngle(0f, _fproot.transform.localEulerAngles.y)) <= 10)
        {
            // Snaps to exactly 0 so any drift left by the tolerance test does not leave the card
            // slightly turned.
            _fproot.transform.localEulerAngles = new Vector3(0, 0, 0);
            CancelInvoke("RotateSelf");
            Vector3 pos = _paiParent.transform.position;
            _tempInstantiateObj = (GameObject)Instantiate(packedSpriteObj, pos, Quaternion.identity);
            _tempInstantiateObj.transform.parent = _paiParent.transform;
            // The position is set after parenting, in world units: 3 left of and 2 above the
            // parent.
            _tempInstantiateObj.transform.position = new Vector3(_paiParent.transform.position.x - 3, _paiParent.transform.position.y + 2, _paiParent.transform.position.z);
            _bool = true;
            Debug.Log("----------------=+++++++++++++++++++++");
        }
        
    }


    public void SetPaiInfo(int _type, int typeValue)
    {
        // The background is cleared first, and only the equipment case (0) shows it again.
        _goodbg.Color = Color.clear;
        switch (_type)
        {


            case 0:
                _goodbg.Color = Color.white;
                string name = string.Empty;
                int iamgeid = 0;
                // If several rows match, the last row read wins. If none match, the name stays
                // empty and the image id stays 0, so "Equip/0" is loaded.
                SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT  * FROM DT_EqpmntInf WHERE ID='" + typeValue + "'");
                while (reader.Read())
                {
                    name = reader.GetString(reader.GetOrdinal("Name"));
                    iamgeid = reader.GetInt32(reader.GetOrdinal("ImageId"));
                }
                _good.renderer.material.mainTexture = Resources.Load("Equip/" + iamgeid) as Texture2D;
                Texture2D t = Resources.Load("Equip/" + iamgeid) as Texture2D;
                float width = t.width;
                float height = t.height;
                // Sizes the sprite to the texture's pixel size with UVs covering the whole image.
                // A 64×64 icon gives a 64×64 sprite from (0,0) to (64,64).
                _good.Setup(width, height, Vector2.zero, new Vector2(width, height));
                // The [#00ff00] tag colours the label green and [#] ends the colour; the name goes
                // on an indented second line.
                _goodsinfo.Text = "[#00ff00]装备:\n    " + name + "[#]";
                break;
            case 1:
                _good.renderer.material.mainTexture = Resources.Load("_View_FanPai/15") as Texture2D;
                _goodsinfo.Text = "[#00ff00]金币:\n    " + typeValue + "[#]";
                break;
            case 2:

                _good.renderer.material.mainTexture = Resources.Load("_View_FanPai/16") as Texture2D;
                _goodsinfo.Text = "[#00ff00]银币:\n    " + typeValue + "[#]";
                break;
            case 3:

                _good.renderer.material.mainTexture = Resources.Load("_View_FanPai/10") as Texture2D;
                _goodsinfo.Text = "[#00ff00]粮食:\n    " + typeValue + "[#]";
                break;
            case 4:

                _good.renderer.material.mainTexture = Resources.Load("_View_FanPai/11") as Texture2D;
                _goodsinfo.Text = "[#00ff00]魔法:\n    " + typeValue + "[#]";
                break;
            case 5:

                _good.renderer.material.mainTexture = Resources.Load("_View_FanPai/12") as Texture2D;
                _goodsinfo.Text = "[#00ff00]能量:\n    " + typeValue + "[#]";
                break;
            case 6:

                _good.renderer.material.mainTexture = Resources.Load("_View_FanPai/13") as Texture2D;
                _goodsinfo.Text = "[#00ff00]荣誉:\n    " + typeValue + "[#]";
                break;
            // An unknown type leaves the previous texture and text in place, with only the
            // background cleared.
            default:
                break;
        }


    }
}
