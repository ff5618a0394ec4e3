/*
 * Shows loading status on two labels while a bundle is fetched and the database tables are
 * updated. Start creates the loader and starts a coroutine that waits for the bundle to be cached
 * or downloaded, then changes the labels and dispatches a message. Every frame, Update shows a
 * percentage while BundleLoader.progress is strictly between 0 and 1. Otherwise it shows a table
 * counter, a finished notice or a checking notice, depending on UpdateDataBase state.
 */
using UnityEngine;
using System.Collections;

public class UpdataDataBaseBar : MonoBehaviour {

    public SpriteText _Label;
    public SpriteText _Label1;
    private BundleLoader assetBundleLoader;
    void Start()
    {
        assetBundleLoader = new BundleLoader();
        StartDownLoader();
    }
    public void StartDownLoader()
    {
        _Label.Text = "[#387304]检测游戏核心数据";
        _Label1.Text = "[#387304]检测游戏核心数据";
        StartCoroutine(BeginDownloader());
    }


    public IEnumerator BeginDownloader() 
    {
        yield return StartCoroutine(assetBundleLoader.initCacheOrDownlod("http://203.0.113.10/AssetBundle/amiAssetBundle.assets", 2));
        _Label.Text = "[#387304]检测游戏数据库数据";
        _Label1.Text = "[#c8ff32]检测游戏数据库数据";
        MessageDispatcher.Instance().DispatchMessage(0f, -1, 13, 1000, null, -1, null);
        StopCoroutine("BeginDownloader");
    }



	// Update is called once per frame
	void Update () 
    {
        // A progress of exactly 0 or 1 falls through to the database states, so the percentage
        // appears only while a download is partly done; for example, 0.456 shows 46%.
        if (BundleLoader.progress > 0 && BundleLoader.progress <1)
        {
            _Label.Text = "[#387304]正在更新游戏核心数据 " + Mathf.RoundToInt(BundleLoader.progress * 100) + "%";
            _Label1.Text = "[#387304]正在更新游戏核心数据 " + Mathf.RoundToInt(BundleLoader.progress * 100) + "%";
        }
        else
        {
            if(UpdateDataBase.DataBseMaxCount != 0)
            {
                // The current count is shown one higher, so a current count of 0 with a maximum of
                // 5 shows (1/5).
                _Label.Text = "[#387304]更新用户数据表:(" + (UpdateDataBase.DataBaseCurrentCount + 1) + "/" + UpdateDataBase.DataBseMaxCount + ")";
                _Label1.Text = "[#c8ff32]更新用户数据表:(" + (UpdateDataBase.DataBaseCurrentCount + 1) + "/" + UpdateDataBase.DataBseMaxCount + ")";
            }
            else if(UpdateDataBase.IsBeginCheck)
            {
                _Label.Text = "[#387304]游戏数据版本为最新.";
                _Label1.Text = "[#c8ff32]游戏数据版本为最新.";
            }
            else
            {
                _Label.Text = "[#387304]正在检测游戏数据版本.";
                _Label1.Text = "[#c8ff32]正在检测游戏数据版本.";
            }
        }
    }
}
