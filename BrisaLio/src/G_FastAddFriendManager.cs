/*
 * Runs the quick add-friend panel as a singleton. getInstance creates it lazily from a prefab
 * under the UI root. show fills up to three player slots from the shared list of players to add
 * and keeps player control turned off. Replies from the network remove the answered player and
 * mark that slot as applied. When the list becomes empty, the panel closes itself through
 * cancelBtnHandler. That method clears the list, destroys the panel and gives control back to the
 * player.
 */
using System;
using Sfs2X.Entities.Data;
using UnityEngine;
public class G_FastAddFriendManager : MonoBehaviour
{
    private static G_FastAddFriendManager instance = null;
    public G_TeamPlayerInfoManager[] playerInfoPanel;
    public GameObject m_oneaddobj;

    public static G_FastAddFriendManager getInstance()
    {
        if (null == instance)
        {
            // If the prefab fails to load, an error is logged and null is returned. Callers must
            // allow for that.
            GameObject prefab = (GameObject)Resources.Load("Prefabs/UI/FastAddFriend/fastAddFriendPanel");
            if (null != prefab)
            {
                GameObject g = (GameObject)UnityEngine.Object.Instantiate(prefab);
                g.transform.parent = G_PanelRoot.instance.uiRoot;
                g.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
                g.transform.localPosition = new Vector3(0, 0,-600);
                instance = g.GetComponent<G_FastAddFriendManager>();
            }
            else
            {
                Z_Tools.DebugLogError("XXXXX  add by lmk for G_FastAddFriendManager load prefab error");
            }
           
        }   
        return instance;  
    }
    public static bool isExist()
    {
        return instance!=null;
    }

    /// <summary>
    /// Clears the static reference only when this object is the registered instance, so destroying
    /// a stray copy does not drop the live one.
    /// </summary>
    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }
    public void update()
    {
        // Turns player control off again if something else turned it back on while the panel is
        // open.
        if (Const.GameActorControl)
        {
            Const.setGameActorControl(false);
        }

    }

    public void show()
    {
        #region 显示玩家

        initPlayerList();
        #endregion
        Const.setGameActorControl(false);

    }

    /// <summary>
    /// 初始化玩家显示列表
    /// </summary>
    public void initPlayerList()
    {
        
        int length = G_GameDataCentre.needAddFiendList.Count;
        for (int i = 0; i < length; i++)
        {
            playerInfoPanel[i].initShowInfo(G_GameDataCentre.needAddFiendList[i]);
        }
        // Slots past the list length, up to the third, are reset to the empty placeholder. This
        // stops them showing players from an earlier fill.
        for (int i = length; i < 3; i++)
        {
            playerInfoPanel[i].initShowInfo(null);
        }

        // The object m_oneaddobj is shown when the list has zero or one entry and hidden when it
        // has two or more.
        if (length > 1)
        {
            m_oneaddobj.SetActive(false);
        }
        else
        {
            m_oneaddobj.SetActive(true);
        }
    }
    public void refreshPlayerList(String friendID)
    {
        for (int i = 0; i < playerInfoPanel.Length; i++)
        {
            playerInfoPanel[i].refreshState(friendID);
        }
    }

    public void cancelBtnHandler()
    {
        G_GameDataCentre.needAddFiendList.Clear();
        gameObject.SetActive(false);
        instance = null;
        Destroy(gameObject);
        Const.setGameActorControl(true);
    }

    /// <summary>
    /// 收到回复后要根据好友请求的回复处理列表  这边处理返回的回馈
    /// </summary>
    /// <param name="friendID"></param>
    public void sendInviteFriendResponse(String friendID)
    {
        C_WaiteControl.HideDialog();
        Z_Player_Manager.getInstants().getFriendManager().removeTmpFriendList(friendID);
        // Removes only the first entry whose id matches. Other entries with the same id stay in
        // the list.
        for (int i = 0; i < G_GameDataCentre.needAddFiendList.Count; i++)
        {
            if (G_GameDataCentre.needAddFiendList[i].getU_id().Equals(friendID))
            {
                G_GameDataCentre.needAddFiendList.RemoveAt(i);
                break;
            }
        }

        if (G_GameDataCentre.needAddFiendList.Count > 0)
        {
            refreshPlayerList(friendID);
        }
        else
        {
            cancelBtnHandler();
        }
    }

    /// <summary>
    /// 请求失败处理
    /// </summary>
    /// <param name="friendID"></param>
    public void applyFailer(string friendID)
    {
        C_WaiteControl.HideDialog();
        for (int i = 0; i < playerInfoPanel.Length; i++)
        {
            playerInfoPanel[i].applyFailer(friendID);
        }
    }
}
