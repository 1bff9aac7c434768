/*
 * Takes a soul out of one of an equipment's sockets. zhai1, zhai2 and zhai3 pick socket 0, 1 or 2.
 * showqueren checks bag space and opens a confirmation, and queren sends the removal request and
 * shows a wait dialog. Update then polls the static g_zhaichu and g_result flags. On success, zhai
 * applies the removal locally: it moves the soul to the bag, charges gold, refreshes souls through
 * m_removesou and recalculates battle value. hide slides the equipment panel out, and Update
 * deactivates the object when the panel arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class C_showSwallEquip : MonoBehaviour
{
    public GameObject m_equipobj;
    public UILabel m_namelabel;
    public C_showsoul[] m_showobj;
    public UITable m_table;
    public GameObject m_xiexia;
    public GameObject m_fangru;

    private bool m_ishide = false;
    private C_PackData m_packdata;
    private itemObject m_equip;
    /// <summary>
    /// Socket index chosen by zhai1 to zhai3, which showqueren, queren and zhai all read. It is -1
    /// until one of them is pressed.
    /// </summary>
    private int m_select = -1;
    private bool m_iswaite = false;
    private float m_waitetime = 0;
    private Action m_removesou = null;

    /// <summary>
    /// g_zhaichu marks that a reply has arrived and g_result whether it succeeded. Update resets
    /// both after reading them.
    /// </summary>
    public static bool g_zhaichu = false;
    public static bool g_result = false;

    void Update()
    {
        if (m_ishide)
        {
            // Uses an exact comparison with the end point of the slide started in hide.
            if (m_equipobj.transform.localPosition.x == -200)
            {
                m_ishide = false;
                base.gameObject.SetActive(false);
            }
        }

        //判断等待
        if (m_iswaite)
        {
            if(g_zhaichu)
            {
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0;
                g_zhaichu = false;
                if (g_result)
                {
                    g_result = false;
                    zhai();
                }
                else
                {
                    // A failed reply shows a tip and changes nothing locally.
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0);
                }
            }
        }
    }

    public void zhai1()
    {
        if (m_equip != null)
        {
            m_select = 0;

            showqueren();
        }
    }

    public void zhai2()
    {
        if (m_equip != null)
        {
            m_select = 1;

            showqueren();
        }
    }

    public void zhai3()
    {
        if (m_equip != null)
        {
            m_select = 2;
            showqueren();
        }
    }

    public void showqueren()
    {
        Z_Equip equip = (Z_Equip)m_equip.Item;
        // Reads the soul's propID from the chosen socket, then looks up the soul's item to check
        // bag space for its basicID.
        string playslot = equip.GetGroove_Soul_List()[m_select];
        itemObject haveslot = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(playslot);
        if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(haveslot.basicID,1,Z_Player_Manager.getInstants()))
        {
            // queren runs only if the player confirms.
            C_SouZhaiQueRen.ShowZhaiHun(haveslot, queren);
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0);
        }
        
    }

    public void queren()
    {
        NetworkManager.getInstants().SwallSoulZhaiXia(m_equip.propID, m_select);
        //开启等待
        C_WaiteControl.ShowDialog();
        m_waitetime = 0;
        m_iswaite = true;
    }

    //检验能不能摘
    public bool CheckCanZhai()
    {
        Z_Equip equip = (Z_Equip)m_equip.Item;
        string playslot = equip.GetGroove_Soul_List()[m_select];
        itemObject haveslot = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(playslot);
        Z_Soul soutonew = (Z_Soul)haveslot.Item;
        //如果不够金钱就提示
        int cost = hunchengzhang_Data_Control.GetCost2(soutonew.lv);
        if (cost <= Z_Player_Manager.getInstants().getPlayeInfo().getActorgold())
        {
            return true;
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"), 0);
        }
        return false;
    }

    /// <summary>
    /// 真正摘除
    /// </summary>
    public void zhai()
    {
        //把摘下来的装备显示在背包中
        Z_Equip equip = (Z_Equip)m_equip.Item;
        string playslot = equip.GetGroove_Soul_List()[m_select];
        // The soul is removed from the equipment before being added to the bag, so it is never in
        // both places.
        equip.RemoveGroove_Soul(playslot);

        //显示出来
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(playslot);

        //显示扣钱
        itemObject haveslot = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(playslot);
        Z_Soul soutonew = (Z_Soul)haveslot.Item;
        // The charge depends on the removed soul's level, read after it is back in the bag.
        int cost = hunchengzhang_Data_Control.GetCost2(soutonew.lv);
        Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(-cost);

        //刷新灵魂
        if (m_removesou != null)
        {
            // Sets the shared click data before calling the callback, which can then read it.
            C_SoulEaterManager.g_clickdata = m_packdata;
            m_removesou();
        }

        //刷新战斗力
        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants());
        int playerBattleValue = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
    }
    public void Refresh(itemObject equip)
    {
        //设置装备显示
        Z_Equip equip1 = (Z_Equip)equip.Item;
        int groovenum = equip1.Groove_num;
        List<string> soulist = equip1.GetGroove_Soul_List();
        for (int i = 0; i < soulist.Count; i++)
        {
            if (i < m_showobj.Length)
            {
                itemObject soul = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(soulist[i]);
            }
        }
    }
    public void hide()
    {
        if (gameObject.activeSelf)
        {
            // Slides from x 0 to x -200 over 0.5 s; Update finishes the hide.
            Z_Tools.playPositionAnim(m_equipobj, 0.5f, new Vector3(0, 0, -3), new Vector3(-200, 0, -3), 0);
            m_ishide = true;
        }
    }
}
