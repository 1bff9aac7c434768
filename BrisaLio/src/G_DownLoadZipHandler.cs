/*
 * Fetches one zipped asset and hands it to a G_DecompressHandler, in a coroutine run on
 * G_AssetManager. An existing local file with a matching MD5 is decompressed without downloading;
 * a mismatched one is deleted and the state returns to PROGRESS_WAIT. Otherwise the file is
 * downloaded, its byte length checked against assetInfo.size, and the bytes decompressed. Each
 * success calls addDownloadCurrentCount twice, before and after decompression. In the foreground,
 * prompts and percentage progress go to G_AssetLoadPanelManager.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class G_DownLoadZipHandler
{
    /// <summary>
    /// Values held in state: waiting or failed, downloading, decompressing, done.
    /// </summary>
    public const int PROGRESS_WAIT = -1;
    public const int PROGRESS_DOWNLOADING = 0;
    public const int PROGRESS_DECOMPRESS = 1;
    public const int PROGRESS_DONE = 2;

    private G_DecompressHandler dh;
    private G_AssetInfo assetInfo;
    private bool isBackground;
    private int state;

    public G_DownLoadZipHandler(G_AssetInfo assetInfo, bool isBackground)
    {
        this.assetInfo = assetInfo;
        this.isBackground = isBackground;
        setState(PROGRESS_WAIT);
    }

    public void setIsBackground(bool isBackground)
    {
        this.isBackground = isBackground;

        // Returning to the foreground restores the prompt for the current phase; every state
        // except downloading, including wait and done, shows the decompress prompt.
        if (!isBackground)
        {
            if (this.state == PROGRESS_DOWNLOADING)
            {
                G_AssetLoadPanelManager.getInstance().setPromptInfo(assetInfo.downloadPrompt);
            }
            else
            {
                G_AssetLoadPanelManager.getInstance().setPromptInfo(assetInfo.decompressPrompt);
            }
        }
    }

    public bool getIsBackground()
    {
        return isBackground;
    }

    void setState(int state)
    {
        this.state = state;
    }

    public int getState()
    {
        return state;
    }

    /// <summary>
    /// Returns at once; the work runs as a coroutine on G_AssetManager's behaviour, so it continues
    /// only while that object stays active.
    /// </summary>
    public void startDownLoad()
    {
        G_AssetManager.getInstance().StartCoroutine(downLoadHandler());
    }

    IEnumerator downLoadHandler()
    {
        string fileFullName = G_AssetManager.getRoot(false, false) + assetInfo.fileName;
        if (File.Exists(fileFullName))
        {
            string file_md5 = G_AssetManager.GetMD5HashFromFile(fileFullName);

            if (file_md5.Equals(assetInfo.md5))
            {
                G_AssetManager.getInstance().addDownloadCurrentCount();

                setState(PROGRESS_DECOMPRESS);

                if (!isBackground)
                {
                    G_AssetLoadPanelManager.getInstance().setPromptInfo(assetInfo.decompressPrompt);
                }

                this.dh = new G_DecompressHandler(assetInfo.fileName, fileFullName, G_AssetManager.getRoot(false, false) + assetInfo.decompressPath, string.Empty, true, null);
                while (!this.dh.getIsDone())
                {
                    if (!isBackground)
                    {
                        // Progress is scaled from 0 to 1 into a percentage, so 0.42 shows as 42.
                        G_AssetLoadPanelManager.getInstance().setProgress(this.dh.getProgress() * 100);
                    }
                    yield return 1;
                }
                G_AssetManager.getInstance().addDownloadCurrentCount();
                setState(PROGRESS_DONE);
            }
            else
            {
                File.Delete(fileFullName);
                setState(PROGRESS_WAIT);
            }
        }
        else
        {
            setState(PROGRESS_DOWNLOADING);

            if (!isBackground)
            {
                G_AssetLoadPanelManager.getInstance().setPromptInfo(assetInfo.downloadPrompt);
            }

            WWW www = new WWW(G_AssetManager.getBundleUrlRoot() + assetInfo.fileName);
            while (!(www.isDone && www.progress >= 1))
            {
                if (!isBackground)
                {
                    G_AssetLoadPanelManager.getInstance().setProgress(www.progress * 100);
                }
                yield return 1;
            }
            byte[] fileBytes = www.bytes;

            www.Dispose();

            // 小于关卡派对不下载任何资源，等到了关卡派对无差别播放下载资源的动画
            while (this.isBackground && G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_CITY)
            {
                // A background download holds its bytes here until the level type is city; a
                // foreground one continues at once.
                yield return 0;
            }

            // 计算出的文件尺寸大小与服务器数据比较
            if (fileBytes.Length == assetInfo.size)
            {
                // Only the byte count is compared here; the MD5 comparison above applies only to a
                // file already on disk.
                G_AssetManager.getInstance().addDownloadCurrentCount();

                setState(PROGRESS_DECOMPRESS);

                if (!isBackground)
                {
                    G_AssetLoadPanelManager.getInstance().setPromptInfo(assetInfo.decompressPrompt);
                }

                // Passes the downloaded bytes, where the local-file path above passes null.
                this.dh = new G_DecompressHandler(assetInfo.fileName, fileFullName, G_AssetManager.getRoot(false, false) + assetInfo.decompressPath, string.Empty, true, fileBytes);

                while (!this.dh.getIsDone())
                {
                    if (!isBackground)
                    {
                        G_AssetLoadPanelManager.getInstance().setProgress(this.dh.getProgress() * 100);
                    }
                    yield return 1;
                }

                G_AssetManager.getInstance().addDownloadCurrentCount();
                setState(PROGRESS_DONE);

                Debug.LogError("download finish " + fileFullName);
            }
            else
            {
                fileBytes = null;
                // A size mismatch drops the bytes and returns to PROGRESS_WAIT without
                // decompressing.
                setState(PROGRESS_WAIT);

                Debug.LogError("download fail size not right.");
            }

            Debug.LogError("XX download zip finish " + assetInfo.fileName);
        }
    }
}
