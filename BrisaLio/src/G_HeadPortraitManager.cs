/*
 * Supplies players' head-portrait textures by ID through a callback. getOtherHeadTex gives a fixed
 * texture per player type when selectIndex is 0; otherwise it returns a cached texture, or returns
 * the default at once and then loads the saved PNG from persistent storage or downloads it from
 * the URL and saves it. Loaded textures are cached in textureMap and passed to the latest
 * callback. pauseLoadTex stops caching and delivery and empties the cache until getOtherHeadTex
 * runs again.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.IO;

public class G_HeadPortraitManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start and cleared in OnDestroy only while it still points to this component; the
    /// object survives scene loads.
    /// </summary>
    public static G_HeadPortraitManager instance;

    public Texture2D defult_icon;
    public Texture2D ck_icon;
    public Texture2D xss_icon;
    public Texture2D mx_icon;
    public Texture2D wd_icon;
    private Texture2D icon_texture;
    private bool isDownLoadFinish;
    //读取并刷新图片的回调函数
    private System.Action< Texture2D> getTex;
    //读取并刷新图片的回调函数(该回调返回一个Texture2D和ID)
    private System.Action< string, Texture2D> getOtherTex;
    //图标Texture2D 缓存
    private Hashtable textureMap = new Hashtable();
    //暂停读取和下载
    private bool pauseLoadOtherTex = true;

    /// <summary>
    /// Filled lazily by getBasePath with the persistent data path plus a slash, then reused.
    /// </summary>
    private static string basePath = string.Empty;
    private static string fileExtension = ".png";
    private static string weiboSuffix = "weibo_icon";

    public static string getBasePath()
    {
        if (string.IsNullOrEmpty(basePath))
        {
            basePath = Application.persistentDataPath + "/";
        }
        return basePath;
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void init()
    {
    }

    public void CreatWeiBoTex(string icon_url,bool isModify)
    {
    }

    /// <summary>
    /// 读取本地头像
    /// </summary>
    /// <param name="icon_url">URL</param>
    IEnumerator loadLocalIcon(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.progress >= 1)
        {
            icon_texture = www.texture;
            if (www.texture == null)
            {
                icon_texture = defult_icon;//默认头像
            }
            isDownLoadFinish = true;
        }

    }

    IEnumerator downLoadIcon(string url)
    {
        yield return 0;
    }

    /// <summary>
    /// Re-invokes itself every 0.2 seconds until loadLocalIcon marks the load finished, then passes
    /// icon_texture to getTex.
    /// </summary>
    private void refreshIcon()
    {
        if (isDownLoadFinish)
        {
            if (getTex != null)
            {
                getTex(icon_texture);
            }

        }
        else
        {
            Invoke("refreshIcon", 0.2f);
        }
    }


    public void pauseLoadTex()
    {
        // While paused, finished loads are neither cached nor delivered; emptying the cache makes
        // later requests load again.
        pauseLoadOtherTex = true;
        textureMap.Clear();
    }
    /// <summary>
    /// 获取该ID 的头像
    /// </summary>
    /// <param name="getOtherTex"></param>
    /// <param name="id"></param>
    public void getOtherHeadTex(System.Action<string, Texture2D> getOtherTex, string id,string url,int selectIndex,int playerType)
    {
        pauseLoadOtherTex = false;
        // Only one callback is kept: a later call replaces it, so loads started earlier report to
        // the newest callback, with the ID so the receiver can match it.
        this.getOtherTex = getOtherTex;

        if (selectIndex == 0)
        {
            // A player type outside the four handled cases invokes no callback.
            switch (playerType)
            {
                case (int)ResideType.CK:
                    getOtherTex(id, ck_icon);
                    break;
                case (int)ResideType.XSS:
                    getOtherTex(id, xss_icon);
                    break;
                case (int)ResideType.MX:
                    getOtherTex(id, mx_icon);
                    break;
                case (int)ResideType.WD:
                    getOtherTex(id, wd_icon);
                    break;
                default:
                    break;
            }
        }
        else
        {
            if (textureMap.ContainsKey(id))
            {
                Texture2D tex = textureMap[id] as Texture2D;
                getOtherTex(id, tex);
            }
            else
            {
                //先返回默认头像
                getOtherTex(id, defult_icon);
                creatOtherWeiBoTex(id, url);
            }
        }
    }


    /// <summary>
    /// /获取微博头像
    /// </summary>
    /// <param name="id"></param>
    /// <param name="url"></param>
    public void creatOtherWeiBoTex(string id, string url)
    {
        // For id 123 the file is weibo_icon123.png under the persistent data path; downloads are
        // saved to the same path, so later requests read them from disk.
        string filePath = getBasePath() + weiboSuffix + id + fileExtension;
        if (File.Exists(filePath))
        {
            string pngUrl = "file://" + filePath;
            StartCoroutine(loadOtherLocalIcon(id, pngUrl));
        }
        else
        {
            // With an empty URL and no saved file nothing loads, leaving the caller with the
            // default icon already delivered.
            if (!url.Equals(string.Empty))
                StartCoroutine(downloadOtherIcon(id, url));
        }
    }


    /// <summary>
    /// 读取本地头像
    /// </summary>
    /// <param name="icon_url">URL</param>
	IEnumerator loadOtherLocalIcon(string id, string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.progress >= 1)
        {
            Texture2D tempTex = www.texture;
			if(null != tempTex && !pauseLoadOtherTex)
            {
                textureMap.Add(id, tempTex);
                if (getOtherTex != null)
                    getOtherTex(id, tempTex);
            }
        }
    }

    /// <summary>
    /// 下载微博头像
    /// </summary>
    /// <param name="icon_url">URL</param>
    IEnumerator downloadOtherIcon(string id, string url)
    {
        string filePath = getBasePath() + weiboSuffix + id + fileExtension;
        WWW www = new WWW(url);
        yield return www;
        if (www.progress >= 1)
        {
            Texture2D tempTex = www.texture;
            if (null != tempTex)
            {
                tempTex.name = id + weiboSuffix;
                // The pause flag gates only caching and the callback; the PNG is still written so
                // the next request can load it locally.
                if (!pauseLoadOtherTex)
                {
                    textureMap.Add(id, tempTex);
                    if (getOtherTex != null)
                        getOtherTex(id, tempTex);
                }

                byte[] pngData = tempTex.EncodeToPNG();
                File.WriteAllBytes(filePath, pngData);
            }
        }
    }
}
