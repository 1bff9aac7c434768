/*
 * Drives the room selection panel. show draws the current GrabRoomRecord data, requests a room
 * list from the server and shows the wait dialog. refresh maps the records onto fixed arrays of
 * packs and buttons and updates the diamond cost display. shuaxin gates a refresh request on the
 * cost from Lianqige: a zero cost goes straight to okshuaxin, an affordable cost asks for
 * confirmation first, and a cost above the player's diamonds opens the buy-diamond dialog instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class C_FightSelectManager : MonoBehaviour{

    #region ui
    public C_Lueduoroompack[] m_lueduopacks;
    public GameObject[] m_lueduobtns;
    public UILabel m_xuanshi;
    public UISprite m_ico;
    public UILabel m_shouci;

    public UILabel m_nouser;

    public UILabel m_lueduo;
    #endregion
    #region 引擎方法
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    #endregion
    #region 方法

    #endregion
    #region public
    public void show()
    {
        gameObject.SetActive(true);
        refresh();
        NetworkManager.getInstants().getGrabRoom();
        C_WaiteControl.ShowDialog();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void shuaxin()
    {
        int huafeidiamond = Lianqige.getInstance().getrereshdiamond();

        if (huafeidiamond > 0)
        {
            if (huafeidiamond > Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond())
            {
                // refreshdiamond is handed to the buy dialog, and no refresh request is sent on
                // this path.
                G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, refreshdiamond, false);
                return;
            }

            string strtemp = Z_Tools.ui_chars_get("shifouquerenhuafeixxxuanshishuaxinfangjian");
            // Example: a cost of 20 replaces [XXX] in the localized prompt with "20", and
            // confirming calls okshuaxin.
            strtemp=strtemp.Replace("[XXX]", huafeidiamond + string.Empty);
            C_AffirmManager.ShowAffirm(strtemp,okshuaxin);
        }
        else
        {
            okshuaxin();
        }
    }

    public void refreshdiamond()
    {
        int huafeidiamond = Lianqige.getInstance().getrereshdiamond();
        if (huafeidiamond > 0)
        {
            m_ico.enabled = true;
            m_xuanshi.enabled = true;
            m_shouci.enabled = false;
            if (huafeidiamond > Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond())
            {
                // The NGUI colour prefix turns the cost red when the player holds fewer diamonds
                // than it.
                m_xuanshi.text = "[ff0000]" + huafeidiamond;
            }
            else
            {
                m_xuanshi.text = huafeidiamond + string.Empty;
            }
        }
        else
        {
            // A cost of zero or less hides the diamond icon and number and shows m_shouci instead.
            m_ico.enabled = false;
            m_xuanshi.enabled = false;
            m_shouci.enabled = true;
        }
    }

    public void okshuaxin()
    {
        NetworkManager.getInstants().refreshGrapRoom();
        C_WaiteControl.ShowDialog();
    }

    public void refresh()
    {
        m_lueduo.text = Lianqige.getInstance().getGrabnum().ToString();
        List<GrabRoomRecord> grabroomlist = GrabRoomRecordControl.getInstance().getGrabRoomRecordList();

        if (grabroomlist.Count == 0)
        {
            m_nouser.enabled = true;
        }
        else
        {
            m_nouser.enabled = false;
        }

        // Records are shown by position, so both arrays need at least as many slots as there are
        // records. Slots past the record count are hidden along with their buttons.
        for (int i = 0; i < grabroomlist.Count; ++i)
        {
            m_lueduopacks[i].show(grabroomlist[i]);
            m_lueduobtns[i].SetActive(true);
        }
        for (int i = grabroomlist.Count; i < m_lueduopacks.Length; ++i)
        {
            m_lueduopacks[i].hide();
            m_lueduobtns[i].SetActive(false);
        }

        refreshdiamond();
    }
    #endregion
}
