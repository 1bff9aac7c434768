/*
 * Manages the soul-socketing screen for equipment. showequip lists the equipment that has soul
 * slots, worn items first and then pack items. setselect lays out the slot views for the chosen
 * item. xiangqianbtn opens C_XiangHunManager to pick a soul, and finishxiangqian applies that
 * socketing locally and redraws. Removing a soul takes three steps: zhaihunqueren shows a confirm
 * dialog, queren sends the request, and moveend with a true result calls zhai to update local
 * data. m_index carries the slot across these steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using LitJson;
using Random = UnityEngine.Random;

public class C_XiangQianManager : MonoBehaviour 
{
    public C_XiangQian_ZhuangBeiPacks m_xiangqianpacks;
    public C_XiangHunManager m_xianghunmanager;
    public C_ItemIco m_selectico;
    private itemObject m_selectitem;
    public C_XiangQianKong[] m_kongs;
    /// <summary>
    /// While this is true, the socketing sub-panel is open and setselect ignores any change of
    /// selection.
    /// </summary>
    private bool m_isxiangqian;
    private int m_index = -1;

    /**********************************************************************************************
   *    public function start.
    ***********************************************************************************************/
    public void show()
    {
        gameObject.SetActive(true);
        // Closing a sub-panel that was left open also clears the greyed state on the previously
        // selected item.
        if (m_isxiangqian)
        { 
            hidexiangqian();
        }
        m_isxiangqian = false;
        m_selectitem = null;
        m_selectico.SetClickAction(selectclick);
        showequip();
        // This depends on showequip having just laid out the slots, because it reads which slot
        // views show the socket button.
        if (checkcanxiangqian())
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canfz");
        }
        else
        {
            if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(100))
            {
                for (int i = 97; i < 102; i++)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(i);
                }
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                C_NewbieGuideManager.g_updatehide = true;
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("7", "101");
            }
        }
    }
    /// <summary>
    /// Returns true when any slot shows the socket button, that is, when the selected equipment has
    /// an empty unlocked socket.
    /// </summary>
    public bool checkcanxiangqian()
    {
        for (int i = 0; i < m_kongs.Length; i++)
        {
            if (m_kongs[i].m_xiangqianbtn.activeSelf)
                return true;
        }
        return false;
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void showequip()
    {
        List<itemObject> zissq = new List<itemObject>();

        string[] weaponstring = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
        for (int n = 0; n < weaponstring.Length; n++)
        {
            // Empty slots and slots whose value is "0" are skipped. Items that no longer resolve
            // to an object are also left out.
            if (!weaponstring[n].Equals(string.Empty) && !weaponstring[n].Equals("0"))
            {
                itemObject oneweapon = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(weaponstring[n]);
                if (oneweapon != null)
                {
                    Z_Equip_data zdata = oneweapon.Data as Z_Equip_data;
                    int zssmaxsoulcount = zdata.getsoul_max_num();
                    if (zssmaxsoulcount > 0)
                    {
                        // Only equipment with at least one soul slot is kept, and only if it fits
                        // any profession (0) or matches the player's profession.
                        if (zdata.getProfession() == 0 || Z_Player_Manager.getInstants().getPlayeInfo().getProfession() == zdata.getProfession())
                        {
                            zissq.Add(oneweapon);
                        }
                    }
                }
            }
        }

        itemObject liantemp = new itemObject();
        for (int j = 0; j < zissq.Count - 1; j++)
        {
            for (int i = 0; i < zissq.Count - 1 - j; i++)
            {
                Z_Equip_data zdataa = zissq[i].Data as Z_Equip_data;
                Z_Equip_data zdata1a = zissq[i + 1].Data as Z_Equip_data;

                // Bubble sort in descending order by Rank, then by level; items are swapped only
                // when the later one is strictly greater.
                if (zissq[i + 1].Rank > zissq[i].Rank)
                {
                    liantemp = zissq[i + 1];
                    zissq[i + 1] = zissq[i];
                    zissq[i] = liantemp;
                }
                else if (zissq[i + 1].Rank == zissq[i].Rank && zdata1a.getLevel() > zdataa.getLevel())
                {
                    liantemp = zissq[i + 1];
                    zissq[i + 1] = zissq[i];
                    zissq[i] = liantemp;
                }
            }
        }
        List<itemObject> gequiplist1 = new List<itemObject>();
        ArrayList equipArray1 = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)gp.enitemtype.zhuangbei, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
        for (int i = 0; i < equipArray1.Count; i++)
        {
            itemObject zequip = equipArray1[i] as itemObject;
            Z_Equip_data zdata = zequip.Data as Z_Equip_data;
            int zssmaxsoulcount = zdata.getsoul_max_num();
            if (zssmaxsoulcount > 0)
            {
                if (zdata.getProfession() == 0 || Z_Player_Manager.getInstants().getPlayeInfo().getProfession() == zdata.getProfession())
                {
                    gequiplist1.Add(zequip);
                }
            }
        }

        for (int j = 0; j < gequiplist1.Count - 1; j++)
        {
            for (int i = 0; i < gequiplist1.Count - 1 - j; i++)
            {
                Z_Equip_data zdataa = gequiplist1[i].Data as Z_Equip_data;
                Z_Equip_data zdata1a = gequiplist1[i + 1].Data as Z_Equip_data;

                if (gequiplist1[i + 1].Rank > gequiplist1[i].Rank)
                {
                    liantemp = gequiplist1[i + 1];
                    gequiplist1[i + 1] = gequiplist1[i];
                    gequiplist1[i] = liantemp;
                }
                else if (gequiplist1[i + 1].Rank == gequiplist1[i].Rank && zdata1a.getLevel() > zdataa.getLevel())
                {
                    liantemp = gequiplist1[i + 1];
                    gequiplist1[i + 1] = gequiplist1[i];
                    gequiplist1[i] = liantemp;
                }
            }
        }
        // Pack items are appended after the worn ones, so worn equipment always comes first and
        // each group keeps its own sort.
        for (int i = 0; i < gequiplist1.Count; i++)
        {
            zissq.Add(gequiplist1[i]);
        }

        m_xiangqianpacks.show(zissq);
        if (zissq.Count > 0)
        {
            setselect(zissq[0]);
        }
        else
        {
            setselect(null);
        }
    }

    public void setselect(itemObject selectitem)
    {
        if (m_isxiangqian)
            return;
        if ((m_selectitem != null) && (selectitem != null) && m_selectitem.propID.Equals(selectitem.propID))
            return;
        m_selectitem = selectitem;
        m_selectico.gameObject.SetActive(true);
        if (m_selectitem == null)
        {
            m_selectico.gameObject.SetActive(false);
            for (int i = 0; i < m_kongs.Length; i++)
            {
                m_kongs[i].setnull();
            }
        }
        else
        {
            m_selectico.gameObject.SetActive(true);
            m_selectico.setitem(m_selectitem.basicID);

            Z_Equip zequipitem = (Z_Equip)m_selectitem.Item;
            Z_Equip_data zequipdata = m_selectitem.Data as Z_Equip_data; 
            int zmaxsouhaveshu = zequipdata.getsoul_max_num();
            // Slots are filled in four ranges. Positions from 0 up to the socketed count hold
            // souls. Positions from there up to Groove_num are empty. Positions from Groove_num up
            // to getsoul_max_num are locked. The rest are unavailable. For example, with 2 souls,
            // Groove_num 3, a maximum of 5 and 6 slot views, slots 0 and 1 are filled, slot 2 is
            // empty, slots 3 and 4 are locked, and slot 5 is grey. m_kongs needs at least
            // getsoul_max_num entries.
            int zzequipgrovenum = zequipitem.Groove_num;
            int zhaivenum = zequipitem.GetGroove_Soul_List().Count;
            for (int i = 0; i < zequipitem.GetGroove_Soul_List().Count; i++)
            {
                itemObject zsouitem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(zequipitem.GetGroove_Soul_List()[i]);

                m_kongs[i].show(zsouitem, i);
            }
            for (int i = zequipitem.GetGroove_Soul_List().Count; i < zzequipgrovenum; i++)
            {
                m_kongs[i].showkong(i);
            }
            int zonglede = 0;
            for (int i = zzequipgrovenum; i < zmaxsouhaveshu; i++)
            {
                // zonglede is 0 only on the first locked slot, so only that slot offers the unlock
                // button.
                m_kongs[i].showsuo(i, zonglede);
                zonglede++;

            }
            for (int i = zmaxsouhaveshu; i < m_kongs.Length; i++)
            {
                m_kongs[i].showsuono(i);
            }
        }
        m_xiangqianpacks.setselect(m_selectitem);
    }

    public void xiangqianbtn()
    {
        m_isxiangqian = true;
        // The equipment in the list is greyed while its soul picker is open, and hidexiangqian
        // reverses this.
        m_xiangqianpacks.sethui(m_selectitem, true);
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "fzselect");
        m_xianghunmanager.show(m_selectitem);
    }

    public void hidexiangqian()
    {
        m_isxiangqian = false;
        m_xiangqianpacks.sethui(m_selectitem, false);
        m_xianghunmanager.hide();
    }

    public void finishxiangqian()
    {
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "xiangqianclick");
        C_WaiteControl.HideDialog();
        Z_Equip zequipitem = (Z_Equip)m_selectitem.Item;

        // The soul is socketed and removed from the pack locally only when the picker still has a
        // selection.
        if (m_xianghunmanager.m_selectitem != null)
        {
            zequipitem.AddGroove_Soul(m_xianghunmanager.m_selectitem.propID);
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(m_xianghunmanager.m_selectitem.propID);
        }

        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
        int battlevalue = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
        
        // hidexiangqian must run before resetselect, because setselect does nothing while
        // m_isxiangqian is true.
        hidexiangqian();
        resetselect();
    }
    /// <summary>
    /// Clears the selection and then reselects the same item, which bypasses setselect's
    /// same-propID check so the slots are redrawn from current data.
    /// </summary>
    public void resetselect()
    {
        itemObject zlidata = m_selectitem;
        m_selectitem = null;
        setselect(zlidata);
    }
    public void dakongbtn()
    {
        // resetselect is passed as the callback, so the slots are redrawn with the item's current
        // slot counts.
        GL_SoulEaterDakongManager.GetInstance().show(m_selectitem, resetselect);
    }
    public void zhaihunqueren(itemObject souobj, int index)
    {
        // The slot index is kept for queren and zhai, which both read the soul at this position in
        // the socket list.
        m_index = index;
        C_SouZhaiQueRen.ShowZhaiHun(souobj, queren, null);
    }
    public void queren()
    {
        Z_Equip zequipitem = (Z_Equip)m_selectitem.Item;
        string zzhaixiahun = zequipitem.GetGroove_Soul_List()[m_index];
        itemObject zzhaixiasouitem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(zzhaixiahun);
        Z_Soul zsoulitem = (Z_Soul)zzhaixiasouitem.Item;
        // The removal cost depends only on the soul's level, through GetCost2. zhai looks it up
        // again to deduct the money.
        int yaozhaixiamokey = hunchengzhang_Data_Control.GetCost2(zsoulitem.lv);
        LogSender.getInstants().sendLog("shihun_zhaihun;tongqian;" + yaozhaixiamokey + "zhuangbeiname" + m_selectitem.item_name + "hunname");
        NetworkManager.getInstants().SwallSoulZhaiXia(m_selectitem.propID, m_index);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// Local data changes only when the server reports success. On failure, a network error tip is
    /// shown and nothing is removed.
    /// </summary>
    public void moveend(bool result)
    {
        if (result)
        {
            zhai();
            resetselect();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0f, false);
        }
    }

    public void zhai()
    {
        Z_Equip zequipitem = (Z_Equip)m_selectitem.Item;
        // The propID is read at m_index before RemoveGroove_Soul runs, because removing it shifts
        // the later entries in the list.
        string zzhaixiahun = zequipitem.GetGroove_Soul_List()[m_index];
        zequipitem.RemoveGroove_Soul(zzhaixiahun);
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(zzhaixiahun);
        itemObject zzhaixiasouitem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(zzhaixiahun);
        Z_Soul zsoulitem = (Z_Soul)zzhaixiasouitem.Item;
        int yaozhaixiamokey = hunchengzhang_Data_Control.GetCost2(zsoulitem.lv);
        // The cost is deducted locally as a negative AddMoney, after the soul has been moved back
        // into the pack.
        Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(-yaozhaixiamokey);
        Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
        int battlevalue = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().up_score;
    }

    public void selectclick()
    {
        if (m_selectitem == null)
            return;
        Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, m_selectitem.propID,null,false,true);
    }
}
