/*
 * Replaces the clips of one sprite animation with a character asset chosen from the occupation and
 * the equipment level. UpdateUserSprite starts a coroutine that maps the equipment level to a tier
 * from 1 to 8 and maps occid to a name prefix. The coroutine then loads the asset named prefix
 * plus tier through the BundleLoader created in Start, and plays that asset's clip named with the
 * same prefix and tier plus "_stay".
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;
using Mono.Data.Sqlite;
public class UpdataUserSpirte : MonoBehaviour {

    public SpriteAnimation _SpriteAnimation;
    private BundleLoader assetBundleLoader;
	
	// Use this for initialization
	void Start () 
    {
        assetBundleLoader = new BundleLoader();
	}

    public void UpdateUserSprite(int userLevel, int equipLelvel,int occid)
    {
        StartCoroutine(UpdataSprite(userLevel, equipLelvel,occid));
    }
    public IEnumerator UpdataSprite(int userLevel, int equipLelvel, int occid)
    {
        if (_SpriteAnimation == null)
        {
            Debug.LogError("Null");
        }

        int levelNum = 0;
        // The tiers are: below 11 is 1, 11-20 is 2, 21-30 is 3, 31-79 is 4, 80-134 is 5, 135-179
        // is 6, 180-224 is 7, and 225 and above is 8. For example, 150 gives tier 6.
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

        // An occid outside 1 to 6 leaves the prefix empty, so the asset name becomes the tier
        // number alone.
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

        

        yield return StartCoroutine(assetBundleLoader.Loader<GameObject>("http://203.0.113.10/AssetBundle/amiAssetBundle.assets", 2, SpritePath + levelNum, string.Empty));
        // retrievedObj is read from the loader once the load coroutine has finished. The existing
        // clips are cleared and the loaded clip added and played only when an object was
        // retrieved.
        if (assetBundleLoader.retrievedObj != null)
        {
            Debug.LogWarning("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            var _tempA = ((GameObject)assetBundleLoader.retrievedObj).GetComponent<SpriteAnimation>();
            _SpriteAnimation.Clear();
            _SpriteAnimation.AddClip(_tempA.clip);
            _SpriteAnimation.Play(SpritePath+ string.Empty + levelNum+"_stay");
        }
        yield return _SpriteAnimation;
    }
	
}
