/*
 * Loads key=value settings from config2.txt in the streaming assets folder into a dictionary kept
 * on one persistent loader object. createInstance builds that object, and its Awake publishes it
 * through Instance. The loadconfig coroutine must then run to the end. Until parsing sets
 * loadfinish, getvalue logs an error and returns an empty string, and it does the same for a key
 * that is not present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Config2Loader : MonoBehaviour
{
    private const string configfilename = "config2.txt";
    private static Config2Loader instance;
    private Dictionary<string, string> configInfo = new Dictionary<string, string>();
    public bool loadfinish;

    public static void createInstance()
    {
        GameObject loaderObject = new GameObject("Config2Loader", new Type[] { typeof(Config2Loader) });
        // Keeps the loader and its parsed settings alive across scene loads.
        UnityEngine.Object.DontDestroyOnLoad(loaderObject);
    }

    private void Awake()
    {
        instance = this;
    }

    public System.Collections.IEnumerator loadconfig()
    {
        WWW w = new WWW(this.configpath);
        // Yields until the request ends; the text is parsed even after an error has been logged.
        yield return w;
        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.LogError("config加载失败：" + w.error);
        }
        this.loadconfiginfo(w.text);
    }

    private void loadconfiginfo(string txt)
    {
        string[] strArray = txt.Split(new char[] { '\r', '\n' });
        for (int i = 0; i < strArray.Length; i++)
        {
            string str = strArray[i];
            str = str.Trim();
            // Blank entries left by splitting CRLF pairs fail the '=' test, and trimmed lines
            // starting with // are skipped.
            if (!str.StartsWith("//") && str.Contains("="))
            {
                // Only the first two '=' pieces count: "a = b=c" gives key "a" and value "b". A
                // repeated key keeps its first value and only logs a warning.
                string[] strArray2 = str.Split(new char[] { '=' });
                string key = strArray2[0].Trim();
                string v = strArray2[1].Trim();
                if (this.configInfo.ContainsKey(key))
                {
                    Debug.LogWarning("大姐，检查一下config2是不是有重复的key:" + key);
                }
                else
                {
                    this.configInfo.Add(key, v);
                }
            }
        }
        this.loadfinish = true;
    }

    private void OnDestroy()
    {
        // Clears the static reference only if it still points at this object.
        if (instance == this)
        {
            instance = null;
        }
    }

    public string getvalue(string key)
    {
        if (!this.loadfinish)
        {
            Debug.LogError("大姐，还没加载了，别着急取数据");
            return string.Empty;
        }
        if (this.configInfo.ContainsKey(key))
        {
            return this.configInfo[key];
        }
        Debug.LogError("大姐，你确定config2里有这个key?：" + key);
        return string.Empty;
    }

    public static Config2Loader Instance
    {
        get
        {
            return instance;
        }
    }

    private string configpath
    {
        get
        {
            return (Application.streamingAssetsPath + "/config2.txt");
        }
    }
}
