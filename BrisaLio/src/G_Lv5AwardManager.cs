using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level 5 gift panel. When the server answers the gift request (ServerSendList
/// HandlePlayerRewardGift, which has already marked the gift as claimed), the panel shows what was
/// given, one reward cell per item, and hides the cells it does not need.
/// </summary>
public class G_Lv5AwardManager : MonoBehaviour
{
    public static G_Lv5AwardManager instance;

    public G_ItemAwardManager[] awardItemList;     //奖励格子
    public GameObject getButton;                   //领取按钮，领过后隐藏

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void AcceptServerResponse(List<itemObject> itemlist)
    {
        C_WaiteControl.HideDialog();
        if (getButton != null)
        {
            getButton.SetActive(false);
        }
        if (awardItemList == null)
        {
            return;
        }
        for (int i = 0; i < awardItemList.Length; i++)
        {
            bool has = i < itemlist.Count;
            awardItemList[i].gameObject.SetActive(has);
            if (has)
            {
                // State 2 is a reward already received.
                awardItemList[i].refresh(itemlist[i].basicID.ToString(), itemlist[i].num, true, 2, true, false, 0, 0,
                    G_ItemAwardManager.ItemType.normal, null);
            }
        }
    }
}
