/*
 * Groups the downloads that one requester (pid) is waiting for and, once all of them are done,
 * notifies the game subsystem that matches its type. ResourceManager.updateDownLoadList polls
 * finish, calls createPlayer and then drops the group.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResFrom
{
    public int type;
    public string pid;
    public List<DownLoadRes> resList = new List<DownLoadRes>();

    public bool finish()
    {
        // States 2 (done) and 3 (retired) both count as finished, while 0, 1 and -1 keep the group
        // waiting. A group with an empty resList is therefore finished on the first check.
        foreach (DownLoadRes res in resList)
        {
            if (res.state < 2)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 下载成功之后， 刷新模型
    /// </summary>
    public void createPlayer()
    {
        // Each branch maps one RES_TYPE constant to its subsystem. Music (7) has no branch and
        // only reaches the log line at the end.
        if (type == ResourceManager.RES_TYPE_LOGIN)
        {
            if (MainMenuManager.getInstance() != null)
                MainMenuManager.getInstance().loadMyPlayerDataFinish(true);
        }
        else if (type == ResourceManager.RES_TYPE_PLAYERSELF)
        {
            if (G_GameDataCentre.mainPlayer != null)
            {
                Z_UpdateClothes updatepp = G_GameDataCentre.mainPlayer.GetComponent<Z_UpdateClothes>();
                updatepp.SetAllMyEquipClothes(true);
                SL_MyRoleManager.s_bRefresh = true;
                C_WaiteControl.HideDialog();
            }
        }
        else if (type == ResourceManager.RES_TYPE_OTHERPLAYERINFO)
        {
            C_TeamPanelManager.g_reciveuser = true;
        }
        else if (type == ResourceManager.RES_TYPE_CRATEOTHERPLAYERINFO)
        {
            // Other players are created only while the loaded level is Level or Arena. Anywhere
            // else the finished group is dropped without creating anything.
            if (Application.loadedLevelName.Equals("Level") || Application.loadedLevelName.Equals("Arena"))
            {
                G_CityCreatePlayerHandler.getInstance().CreateRealPlayer(pid);
            }

        }
        else if (type == ResourceManager.RES_TYPE_GETTEAMPLAYERINFO)
        {
            C_BtnPanelManager.g_reciveuser = true;

        }
        else if (type == ResourceManager.RES_TYPE_SHOPCLOTHS)
        {
            Z_StoreNew_Manager.isSetClothes = true;
        }
        else if (type == ResourceManager.RES_TYPE_IN_FIGHT)
        {
            G_FightManager.getInstance().playerDataReadyFinish();
        }
        else if (type == ResourceManager.RES_TYPE_IN_BACKGROUND)
        {
            // This acts only when G_AssetLoadPanelManager.isExist() is false. If names are still
            // waiting it calls setAssetState(3); otherwise it calls startDownloadZip.
            if (!G_AssetLoadPanelManager.isExist())
            {
                if (ResourceManager.getInstants().waitDownLoadResList.Count > 0)
                {
                    G_AssetManager.getInstance().setAssetState(3);
                }
                else
                {
                    G_AssetManager.getInstance().startDownloadZip();
                }
            }
        }
        Debug.Log("download over  type:" + type + " pid:" + pid);
    }
}
