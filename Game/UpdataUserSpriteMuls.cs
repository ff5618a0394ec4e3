/*
 * Applies one loaded character animation to every SpriteAnimation in an array. Start creates the
 * bundle loader and calls UpdateUserSprite with the stored occupation, using 1 when the stored
 * value is 0. The coroutine either recomputes the equipment level from the seven equipped item
 * slots and writes it back into the user data, or reuses the stored value. It then picks the tier
 * and name prefix in the same way as UpdataUserSpirte and plays the resulting "_stay" clip on each
 * animation.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;
using Mono.Data.Sqlite;
public class UpdataUserSpriteMuls : MonoBehaviour
{

    public SpriteAnimation[] _SpriteAnimations;
    private BundleLoader assetBundleLoader;

    // Use this for initialization
    void Start()
    {
        // The loader has to exist before the coroutine reaches its load step, so it is created
        // ahead of the UpdateUserSprite call.
        assetBundleLoader = new BundleLoader();
        int occid = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (occid == 0)
        {

            UpdateUserSprite(false,1);
        }
        else
        {
            UpdateUserSprite(false,GameDatas.tServerUserData.c_gr_l.cbOccupation);
        }
    }

    public void UpdateUserSprite(bool IsUpdate, int occid)
    {
        StartCoroutine(UpdataSprite(IsUpdate, occid));
    }
    public IEnumerator UpdataSprite( bool IsUpdate, int occid)
    {
        int equipLelvel = 0;
        if (IsUpdate)
        {
            // Adds the DT_EqpmntInf level of each of the seven slots whose item id is nonzero.
            // Empty slots add nothing but still count in the division below.
            for (int i = 0; i < 7; i++)
            {
                CMD_GR_ItemInf _item = GameDatas.tServerUserData.c_gr_iteminf[i];
                int _itemId = (int)_item.dwItemId;
                if (_itemId != 0)
                {
                    SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("select level from DT_EqpmntInf where ID = '" + _itemId + "'");
                    while (reader.Read())
                    {
                        int level = reader.GetInt32(reader.GetOrdinal("level"));
                        equipLelvel += level;
                    }
                }
            }
            // Integer average over all seven slots. For example, levels 100, 90 and 80 with four
            // empty slots give 270/7 = 38, which is tier 4.
            equipLelvel = equipLelvel / 7;
            // Written back so that a later call with IsUpdate false reuses this average without
            // querying the database.
            GameDatas.tServerUserData.c_gr_l.wCurrentItemLvl = (ushort)equipLelvel;
        }
        else
        {
            equipLelvel = (int)GameDatas.tServerUserData.c_gr_l.wCurrentItemLvl;
        }

        int levelNum = 0;
        if (equipLelvel >= 80)
        {
            if (equipLelvel >= 225)
            {
                levelNum = 8;
            }
            else if (equipLelvel >= 180)
            {
                levelNum = 7;
            }
            else if (equipLelvel >= 135)
            {
                levelNum = 6;
            }
            else
            {
                levelNum = 5;
            }
        }
        else if (equipLelvel >= 31)
        {
            levelNum = 4;
        }
        else if (equipLelvel >=21)
        {
            levelNum = 3;
        }
        else if (equipLelvel >=11)
        {
            levelNum = 2;
        }
        else
        {
            levelNum = 1;
        }
        Debug.LogWarning("levelNum " + levelNum+" "+equipLelvel+" "+occid);
        //战士1
        //圣契者2
        //贤者3
        //医师4
        //祭司5
        //猎人6

        string SpritePath = string.Empty;

        switch (occid)
        {
            case 1:
                SpritePath = "Warrior";
                break;
            case 2:
                SpritePath = "Boxer";
                break;
            case 3:
            SpritePath = "Sages";
                break;
            case 4:
            SpritePath = "Physician";
                break;
            case 5:
            SpritePath = "Priest";
                break;
            case 6:
            SpritePath = "Archers";
                break;
        }

        // The asset name is the prefix plus the tier; for example, occid 1 at tier 5 loads
        // Warrior5.
        yield return StartCoroutine(assetBundleLoader.Loader<GameObject>("http://203.0.113.10/AssetBundle/amiAssetBundle.assets", 2, SpritePath + levelNum, string.Empty));
        if (assetBundleLoader.retrievedObj != null)
        {
            Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            var _tempA = ((GameObject)assetBundleLoader.retrievedObj).GetComponent<SpriteAnimation>();
           
            // Every animation receives the same clip from the loaded object, so they all show the
            // same character.
            for (int i = 0; i < _SpriteAnimations.Length; i++)
            {
                _SpriteAnimations[i].Clear();
                _SpriteAnimations[i].AddClip(_tempA.clip);
                _SpriteAnimations[i].Play(SpritePath + string.Empty + levelNum + "_stay");
            }

        }
        yield return _SpriteAnimations;
    }

}
