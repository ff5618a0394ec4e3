using UnityEngine;
using System.Collections;

/// <summary>
/// 资源包下载：从缓存读取或者下载，下载进度在progress里
/// </summary>
public class BundleLoader
{
    //下载进度 0~1
    public static float progress;

    public AssetBundle assetBundle;
    public AssetBundle gerenSaveBundle;
    public Object retrievedObj;

    /// <summary>
    /// 游戏核心资源包
    /// </summary>
    public IEnumerator initCacheOrDownlod(string url, int version)
    {
        // The version is the cache key: the same URL with a higher version forces a fresh
        // download.
        WWW www = WWW.LoadFromCacheOrDownload(url, version);
        yield return Download(www);
        // On error the field keeps its earlier value (null on a first attempt); Download has
        // already logged the error.
        if (www.error == null)
        {
            assetBundle = www.assetBundle;
        }
    }

    /// <summary>
    /// 战斗资源包
    /// </summary>
    public IEnumerator initFightCacheOrDownlod(string url, int version)
    {
        // This reuses the core coroutine, so the fight bundle also lands in assetBundle and
        // replaces whatever was there.
        return initCacheOrDownlod(url, version);
    }

    /// <summary>
    /// 个人赛资源包
    /// </summary>
    public IEnumerator initGeRenSaiCacheOrDownlod(string url, int version)
    {
        WWW www = WWW.LoadFromCacheOrDownload(url, version);
        yield return Download(www);
        if (www.error == null)
        {
            gerenSaveBundle = www.assetBundle;
        }
    }

    /// <summary>
    /// 从资源包里取出一个资源，放在retrievedObj
    /// </summary>
    public IEnumerator Loader<T>(string url, int version, string assetName, string extra)
    {
        if (assetBundle == null)
        {
            yield return initCacheOrDownlod(url, version);
        }
        // Null when the download failed or no asset of that name and type exists in the bundle.
        retrievedObj = assetBundle != null ? assetBundle.Load(assetName, typeof(T)) : null;
    }

    IEnumerator Download(WWW www)
    {
        // progress is shared by every BundleLoader, so it shows whichever download wrote it last.
        progress = 0f;
        while (!www.isDone)
        {
            progress = www.progress;
            yield return null;
        }
        yield return www;
        progress = 1f;
        if (www.error != null)
        {
            Debug.LogError("BundleLoader: " + www.error);
        }
    }
}
