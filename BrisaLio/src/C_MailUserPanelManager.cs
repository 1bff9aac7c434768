/*
 * Friend picker toggle. showuser closes the panel if it is open. Otherwise it opens the panel,
 * copies the friend ArrayList into a typed list and passes that list, with the click action, to
 * C_ShowSimpUserPaks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class C_MailUserPanelManager : MonoBehaviour {

    public C_ShowSimpUserPaks m_showsimpuserpaks;

    public void showuser(System.Action mouseclick)
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            ArrayList friendArr = Z_Player_Manager.getInstants().getFriendManager().getFriends();
            List<Friend> playerInfoFriendArr = new List<Friend>();
            for (int i = 0; i < friendArr.Count; i++)
            {
                // Elements are cast with as, so anything that is not a Friend is added as null.
                Friend playerinfo = friendArr[i] as Friend;
                playerInfoFriendArr.Add(playerinfo);
            }
            m_showsimpuserpaks.show(playerInfoFriendArr,mouseclick);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void showlianmeng()
    {

    }
}
