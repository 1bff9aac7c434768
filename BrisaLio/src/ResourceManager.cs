/*
 * Schedules resource downloads and tells waiting features when their resources are ready.
 * initDownloadFile compares local files with the expected list and fills waitDownLoadResList.
 * addNewDownLoadResList queues DownLoadRes entries, either grouped under a pid in a ResFrom
 * (foreground) or in a separate background list. updateDownLoadList, called repeatedly with
 * Time.deltaTime, starts queued entries, retries failures, retires finished ones and fires the
 * callbacks of finished groups. One lazily created instance holds all of this state, and the
 * loader methods read finished files back from the cache directories.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ResourceManager
{
    /// <summary>
    /// Requester types: ResFrom.createPlayer dispatches on them, and DownLoadRes treats
    /// RES_TYPE_MUSIC as an audio bundle rather than a texture.
    /// </summary>
    public const int RES_TYPE_LOGIN = 1;
    public const int RES_TYPE_PLAYERSELF = 2;
    public const int RES_TYPE_OTHERPLAYERINFO = 3;
    public const int RES_TYPE_CRATEOTHERPLAYERINFO = 4;
    public const int RES_TYPE_GETTEAMPLAYERINFO = 5;
    public const int RES_TYPE_SHOPCLOTHS = 6;
    public const int RES_TYPE_MUSIC = 7;
    public const int RES_TYPE_IN_FIGHT = 8;
    public const int RES_TYPE_IN_BACKGROUND = 9;

    public List<ResInfo> AlreadyDownLoadList = new List<ResInfo>();
    /// <summary>
    /// Names whose cached copy is missing or has the wrong MD5. DownLoadRes downloads a non-music
    /// name only while it is listed here, and the name is removed when its entry reaches state 2.
    /// </summary>
    public List<string> waitDownLoadResList = new List<string>();

    private List<DownLoadRes> downloadResList = new List<DownLoadRes>();
    private List<DownLoadRes> backDownloadResList = new List<DownLoadRes>();
    private List<ResFrom> resFromList = new List<ResFrom>();

    /// <summary>
    /// Limit on the entries counted by currentDownLoadCount. A retry of a failed entry bypasses it
    /// because that entry still holds its slot.
    /// </summary>
    private const int MAX_DOWNLOADCOUNT = 8;

    /// <summary>
    /// Incremented when a state-0 entry is started and decremented when an entry is retired from
    /// state 2; both queues share it.
    /// </summary>
    private int currentDownLoadCount = 0;

    private float timePass = 0;

    public static ResourceManager Instants = null;

    static public ResourceManager getInstants()
    {
        if (Instants == null)
        {
            Instants = new ResourceManager();
        }
        return Instants;
    }

    public ResFrom getResFrom(string pid)
    {
        foreach (ResFrom res in resFromList)
        {
            // Groups with a null pid are skipped, and pids are compared with Equals, so matching
            // is case-sensitive.
            if (res.pid == null)
                continue;
            if (res.pid.Equals(pid))
            {
                return res;
            }
        }
        return null;
    }

    public DownLoadRes getDownLoadRes(string name)
    {
        foreach (DownLoadRes res in downloadResList)
        {
            // Searches only the foreground list, so background entries are not found here.
            if (res.resName.Equals(name))
            {
                return res;
            }
        }
        return null;
    }

    /// <summary>
    /// 这个接口， 用于显示玩家时候， 需要检查玩家的 textureList ， 如果不完整 ， 则进入， 部分功能的等待列表
    /// </summary>
    /// <param name="texList"></param>
    /// <param name="pid"></param>
    /// <param name="type"></param>
    public void addNewDownLoadResList(List<string> texList, string pid, int type, int Priority = 0, bool back = false)
    {
        // A null or empty pid is grouped under "playerSelf".
        if (string.IsNullOrEmpty(pid))
        {
            pid = "playerSelf";
        }
        // Background requests get no ResFrom, so nothing is notified when they finish.
        if (back)
        {
            foreach (string texname1 in texList)
            {
                DownLoadRes downRes = addNewDownLoadRes(texname1, pid, Priority, type, back);
            }
        }
        else
        {
            ResFrom resFrom = getResFrom(pid);
            // If the pid already has a pending group, the new list is ignored rather than merged.
            if (resFrom == null)
            {
                resFrom = new ResFrom();
                resFrom.pid = pid;
                resFrom.type = type;

                foreach (string texname1 in texList)
                {
                    // A name already in the foreground queue is reused, so two groups can wait on
                    // the same DownLoadRes.
                    DownLoadRes downRes = addNewDownLoadRes(texname1, pid, Priority, type, back);
                    resFrom.resList.Add(downRes);
                }

                resFromList.Add(resFrom);
            }
        }
    }
    private List<string> getPlayerSelfResList()
    {
        List<string> texList = new List<string>();
        // Collects the texture names of every equipped item for the current player's profession,
        // keeping each name once.
        for (int i = 0; i < Z_Player_Manager.getInstants().getPlayeInfo().getEquip().Length; i++)
        {
            string prop_id1 = Z_Player_Manager.getInstants().getPlayeInfo().getEquip()[i];
            itemObject item = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(prop_id1);
            List<string> list = Z_Tools.GetEquipTexResByIo(item, Z_Player_Manager.getInstants().getPlayeInfo().getProfession());

            for (int j = 0; j < list.Count; j++)
            {
                string texname1 = list[j];
                if (!texList.Contains(texname1))
                {
                    texList.Add(texname1);
                }
            }

        }
        return texList;
    }

    /// <summary>
    /// 将需要下载的资源添加到列表里
    /// </summary>
    /// <param name="name"></param>
    /// <param name="pid"></param>
    /// <param name="priority">优先级 0未下载资源的队尾 1未下载资源的队头</param>
    /// <param name="type"></param>
    private DownLoadRes addNewDownLoadRes(string name, string pid, int priority, int type, bool back)
    {
        // An existing entry is returned unchanged: its pidList, type and queue position stay as
        // they were.
        DownLoadRes res = getDownLoadRes(name);
        if (res == null)
        {
            res = new DownLoadRes();
            res.pidList.Add(pid);
            res.resName = name;
            res.type = type;

            if (back)
            {
                // Priority 0 appends to the queue; any other value puts the entry at the head so
                // it starts before older ones.
                if (priority == 0)
                    backDownloadResList.Add(res);
                else
                    backDownloadResList.Insert(0, res);

            }
            else
            {
                if (priority == 0)
                    downloadResList.Add(res);
                else
                    downloadResList.Insert(0, res);
            }
            return res;
        }
        return res;
    }

    public void updateDownLoadList()
    {
        // Work runs at most once per accumulated 0.1 seconds, which is roughly every seventh frame
        // at 60 fps because the test is strictly greater.
        timePass += Time.deltaTime;
        if (timePass > 0.1f)
        {
            foreach (ResFrom resFrom in resFromList)
            {
                if (resFrom.pid == null)
                    continue;

                // Only the first finished group is handled per tick. The break also ends the
                // foreach right after Remove, since continuing to enumerate a changed List throws.
                if (resFrom.finish())
                {
                    resFrom.createPlayer();
                    resFromList.Remove(resFrom);
                    break;
                }
            }

            for (int i = 0; i < downloadResList.Count; i++)
            {
                DownLoadRes res = downloadResList[i];
                // Entries set to 3 on an earlier pass are dropped here.
                if (res.state == 3)
                {
                    downloadResList.Remove(res);

                }
            }
            for (int i = 0; i < backDownloadResList.Count; i++)
            {
                DownLoadRes res = backDownloadResList[i];
                if (res.state == 3)
                {
                    backDownloadResList.Remove(res);
                }
            }

            foreach (DownLoadRes res in downloadResList)
            {
                // A state-0 entry starts only while fewer than 8 are counted. A state -1 entry is
                // reset to 0 and restarted at once without adding to the count.
                if (res.state == 0 || res.state == -1)
                {

                    if (currentDownLoadCount < MAX_DOWNLOADCOUNT || res.state == -1)
                    {
                        if (res.state == 0) currentDownLoadCount++;
                        else res.state = 0;

                        res.startDownLoad();
                    }
                }
                else if (res.state == 2)
                {
                    // Finishing gives back a slot and takes the name off the waiting list, and
                    // state 3 keeps this branch from running twice. For example, with 8 running
                    // and one reaching 2, the count drops to 7, and a queued entry later in the
                    // list starts in the same pass.
                    currentDownLoadCount--;
                    waitDownLoadResList.Remove(res.resName);
                    res.state = 3;
                }
            }
            foreach (DownLoadRes res in backDownloadResList)
            {
                if (res.state == 0 || res.state == -1)
                {
                    if (currentDownLoadCount < MAX_DOWNLOADCOUNT || res.state == -1)
                    {
                        // Background entries start only when the foreground queue is empty; a
                        // retry from -1 reuses the slot it already held.
                        if (downloadResList.Count == 0 || res.state == -1)
                        {
                            if (res.state == 0) currentDownLoadCount++;
                            else res.state = 0;
                            res.startDownLoad();
                        }
                    }
                }
                else if (res.state == 2)
                {
                    currentDownLoadCount--;
                    waitDownLoadResList.Remove(res.resName);
                    res.state = 3;
                }
            }
            timePass = 0;
        }


    }

    public Texture2D getTextureForName(string textureName)
    {
        Texture2D icon = null;
        string fileName = G_AssetManager.getEquipRoot(false) + textureName + ".png";
        if (File.Exists(fileName))
        {
            // The 256x256 size is only initial, because LoadImage replaces it with the image's own
            // dimensions. The method returns null when no cached file exists.
            icon = new Texture2D(256, 256);
            icon.LoadImage(File.ReadAllBytes(fileName));
        }
        return icon;
    }

    public AudioClip getAudioClipForName(string audioName)
    {
        AudioClip audio = null;
        string fileName = G_AssetManager.getAudioRoot(false) + audioName + ".assetbundle";
        if (File.Exists(fileName))
        {
            AssetBundle bundle = AssetBundle.CreateFromFile(fileName);
            if (null != bundle)
            {
                audio = bundle.mainAsset as AudioClip;
                // Unload(false) frees the bundle but keeps the loaded clip alive for the caller.
                bundle.Unload(false);
            }
        }
        return audio;
    }

    public void initDownloadFile()
    {
        // Rebuilds the record of cached files by hashing every .png in the equip root and every
        // .assetbundle in the audio root.
        AlreadyDownLoadList.Clear();
        string root = G_AssetManager.getEquipRoot(false);
        DirectoryInfo dir = new DirectoryInfo(root);
        if (dir.Exists)
        {
            string[] fileNames = Directory.GetFiles(root, "*.png");
            for (int i = 0; i < fileNames.Length; i++)
            {
                ResInfo info = new ResInfo();
                info.dir = Path.GetDirectoryName(fileNames[i]);

                info.name = Path.GetFileNameWithoutExtension(fileNames[i]);
                FileInfo fileinfo = new FileInfo(fileNames[i]);
                info.size = (int)fileinfo.Length;
                info.md5 = G_AssetManager.GetMD5HashFromFile(fileNames[i]);
                AlreadyDownLoadList.Add(info);
            }
        }
        root = G_AssetManager.getAudioRoot(false);
        dir = new DirectoryInfo(root);
        if (dir.Exists)
        {
            string[] fileNames = Directory.GetFiles(root, "*.assetbundle");
            for (int i = 0; i < fileNames.Length; i++)
            {
                ResInfo info = new ResInfo();
                info.dir = Path.GetDirectoryName(fileNames[i]);

                info.name = Path.GetFileNameWithoutExtension(fileNames[i]);
                FileInfo fileinfo = new FileInfo(fileNames[i]);
                info.size = (int)fileinfo.Length;
                info.md5 = G_AssetManager.GetMD5HashFromFile(fileNames[i]);
                AlreadyDownLoadList.Add(info);
            }
        }

        foreach (ResInfo needDown in ResInfoManager.AllDLEquipTexList)
        {
            bool exist = false;
            for (int i = 0; i < AlreadyDownLoadList.Count; i++)
            {
                // Only the first cached entry with the same name is checked. A matching MD5 keeps
                // the file. A different MD5 drops the record and queues the name, so a cached hash
                // X against an expected Y adds the name to waitDownLoadResList.
                if (AlreadyDownLoadList[i].name.Equals(needDown.name))
                {
                    if (AlreadyDownLoadList[i].md5.Equals(needDown.md5))
                    {
                        exist = true;
                        break;
                    }
                    else
                    {
                        AlreadyDownLoadList.RemoveAt(i);
                        break;
                    }
                }
            }
            if (exist == false)
            {
                waitDownLoadResList.Add(needDown.name);
            }
        }

        Debug.Log("downloader file count:" + AlreadyDownLoadList.Count);
    }


}
