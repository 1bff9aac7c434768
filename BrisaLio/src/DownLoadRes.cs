/*
 * Tracks one named resource through download to a local cache, using an int state that
 * ResourceManager.updateDownLoadList polls: 0 queued, 1 downloading, 2 done, -1 failed and 3
 * retired by the manager. startDownLoad picks a coroutine by type. Music fetches an .assetbundle
 * into the audio root, and anything else fetches a .png into the equip root and checks its MD5.
 * Both coroutines run on the G_AssetManager instance and skip the network when the file already
 * exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class DownLoadRes
{

    /// <summary>
    /// Pids that requested this resource; ResourceManager adds only the pid of the first request,
    /// when it creates the entry.
    /// </summary>
    public List<string> pidList = new List<string>();
    public int state;
    public int type;
    public string resName;

    private int Priority;

    public bool isDebug { get { return Const.isDebug; } }

    public void startDownLoad()
    {
        // Any state other than 0 makes this call do nothing. The manager resets a failed entry to
        // 0 before calling again.
        if (state == 0)
        {
            // A non-music name that is not in waitDownLoadResList counts as already cached and is
            // marked done without any network access.
            if (type == ResourceManager.RES_TYPE_MUSIC || ResourceManager.getInstants().waitDownLoadResList.Contains(resName))
            {
                state = 1;
                if (type == ResourceManager.RES_TYPE_MUSIC)
                    G_AssetManager.getInstance().StartCoroutine(downLoadAudioHandler());
                else
                    G_AssetManager.getInstance().StartCoroutine(downLoadHandler());

                if (isDebug)
                    Debug.Log("start download :" + resName);
            }
            else
            {
                if (isDebug)
                    Debug.Log("start download  file is exsit :" + resName);
                state = 2;
            }
        }
    }

    IEnumerator downLoadHandler()
    {
        string equipName = resName + ".png";
        string fileName = G_AssetManager.getEquipRoot(false) + equipName;
        if (!File.Exists(fileName))
        {

            WWW www = new WWW(G_AssetManager.getEquipUrlRoot() + equipName);
            while (!www.isDone || www.progress < 1f)
            {
                yield return 1;
            }
            if (isDebug)
                Debug.Log("downloadStart " + G_AssetManager.getEquipUrlRoot() + equipName);
            // An error or empty body sets -1, which the manager retries on a later tick.
            if (!string.IsNullOrEmpty(www.error) || www.bytes.Length == 0)
            {
                www.Dispose();
                state = -1;
                Debug.LogError("下载错误:" + www.error);
                yield break;
            }

            if (isDebug)
                Debug.Log("下载完成： " + G_AssetManager.getEquipUrlRoot() + equipName);
            FileInfo fileInfo = new FileInfo(fileName);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            FileStream fs = fileInfo.Create();
            fs.Write(www.bytes, 0, www.bytes.Length);
            fs.Flush();
            fs.Close();
            fs.Dispose();

            www.Dispose();

            // The MD5 is checked only after the file has been written, so a file that fails the
            // check is removed from the cache.
            ResInfo resinfo = ResInfoManager.getEqupTexByName(resName);
            string md5 = G_AssetManager.GetMD5HashFromFile(fileName);

            // A matching hash marks the entry done. A mismatch sets -1, so the manager downloads
            // the file again.
            if (resinfo.md5.Equals(md5))
            {
                if (isDebug)
                    Debug.Log("download Finish :" + fileName);
                state = 2;
            }
            else
            {
                Debug.LogError("download Finish Error!!!!!:" + fileName);
                File.Delete(fileName);

                state = -1;
            }
        }
        else
        {
            // A file already on disk is accepted without an MD5 check.
            state = 2;
        }
    }

    IEnumerator downLoadAudioHandler()
    {
        string audioName = resName + ".assetbundle";
        string fileName = G_AssetManager.getAudioRoot(false) + audioName;
        if (!File.Exists(fileName))
        {

            WWW www = new WWW(G_AssetManager.getAudioUrlRoot() + audioName);
            while (!www.isDone || www.progress < 1f)
            {
                yield return 1;
            }
            // A failed audio download is marked done (2) rather than -1, so it is retired without
            // a retry and no file is written.
            if (!string.IsNullOrEmpty(www.error) || www.bytes.Length == 0)
            {
                www.Dispose();
                state = 2;
                yield break;
            }

            FileInfo fileInfo = new FileInfo(fileName);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            FileStream fs = fileInfo.Create();
            fs.Write(www.bytes, 0, www.bytes.Length);
            fs.Flush();
            fs.Close();
            fs.Dispose();

            www.Dispose();

            if (isDebug)
                Debug.Log("下载完成 :" + fileName);
            state = 2;
        }
        else
        {
            state = 2;
        }
    }



}
