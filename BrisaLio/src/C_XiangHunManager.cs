/*
 * Lists the souls in the player's pack that can be socketed into one chosen piece of equipment. It
 * filters them by an attribute tab, sorts them, and shows the selected soul's name and bonus text.
 * Opening the panel or switching tabs resets the tab state, rebuilds the list, and selects the
 * first entry. xiangqianbtn sends a socketing request for the selected soul.
 * C_XiangQianManager.finishxiangqian reads the public m_selectitem to apply the change locally.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class C_XiangHunManager : MonoBehaviour 
{
    public C_XiangQian_HunPacks m_hunpacks;
    public GameObject m_souinforobj;
    public UILabel m_hunname;
    public UILabel m_jiacheng;
    public UICheckbox[] m_checkboxs;

    private itemObject m_selectequip;
    /// <summary>
    /// This stays null when the filtered list is empty, and both show and xiangqianbtn branch on
    /// that.
    /// </summary>
    public itemObject m_selectitem;
    /// <summary>
    /// The tab index runs from 0 to 7: 0 shows all souls, and 1 to 7 each filter by one attribute.
    /// While it is -1, setcheck leaves every checkbox unchecked.
    /// </summary>
    private int m_selectindex = -1;


    /**********************************************************************************************
   *    public function start.
  ***********************************************************************************************/
    public void show(itemObject selectequip)
    {
        m_selectequip = selectequip;
        gameObject.SetActive(true);
        // Each opening starts on the unfiltered tab, so any earlier filter is dropped.
        m_selectindex = 0;
        setcheck();
        refresh();
        // An empty soul list finishes the guide steps 97 to 101 if guide 100 is not yet finished.
        // A non-empty list instead fires the guide event for the next socketing step.
        if (m_selectitem == null)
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
        }
        else
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canxiangqian");
        }
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }

    /*************end**************/



    public void refresh()
    {
        List<itemObject> hunlist = new List<itemObject>();

        ArrayList hunArray = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList((int)gp.enitemtype.wuhun, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
        for (int i = 0; i < hunArray.Count; i++)
        {
            itemObject hunitem = hunArray[i] as itemObject;
            // Souls with basicID 300010 never appear, whichever tab is active.
            if (hunitem.basicID == 300010)
            {
                continue;
            }
            if (m_selectindex == 0)
            {
                hunlist.Add(hunitem);
                continue;
            }
            hunshuxing_Data wa = hunitem.Data as hunshuxing_Data;
            // Each case keeps souls whose attribute for that tab is positive; case 7 keeps a soul
            // if either the hp or the sp bonus is positive. An index outside 0 to 7 keeps nothing.
            switch (m_selectindex)
            { 
                case 1:
                    if (wa.getStr() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
                case 2:
                    if (wa.getIntt() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
                case 3:
                    if (wa.getMind() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
                case 4:
                    if (wa.getVit() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
                case 5:
                    if (wa.getDef() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
                case 6:
                    if (wa.getMdef() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
                case 7:
                    if (wa.getAddhp() > 0 || wa.getAddsp() > 0)
                    {
                        hunlist.Add(hunitem);
                    }

                    break;
            }

        }

        paixuhun(hunlist);

        m_hunpacks.show(hunlist);
        // m_selectitem is cleared first so that setselect's same-propID early return cannot skip
        // the refresh when the previous selection is still first.
        m_selectitem = null;
        if (hunlist.Count > 0)
        {
            setselect(hunlist[0]);
        }
        else
        {
            setselect(null);
        }
    }

    /// <summary>
    /// Sorts the list in place with a bubble sort, in descending order by Rank, then lv, then exp,
    /// then basicID. Items are swapped only when the later one is strictly greater, so full ties
    /// keep their order. Empty or one-item lists are left unchanged.
    /// </summary>
    public void paixuhun(List<itemObject> soulist)
    {
        itemObject liantemp = new itemObject();
        for (int j = 0; j < soulist.Count - 1; j++)
        {
            for (int i = 0; i < soulist.Count - 1 - j; i++)
            {
                Z_Soul values = (Z_Soul)(soulist[i].Item);
                hunshuxing_Data sqdataa = (hunshuxing_Data)(soulist[i].Data);
                Z_Soul values1 = (Z_Soul)(soulist[i + 1].Item);
                hunshuxing_Data sqdata1 = (hunshuxing_Data)(soulist[i + 1].Data);

                if (soulist[i + 1].Rank > soulist[i].Rank)
                {
                    liantemp = soulist[i + 1];
                    soulist[i + 1] = soulist[i];
                    soulist[i] = liantemp;
                }
                else if (soulist[i + 1].Rank == soulist[i].Rank && values1.lv > values.lv)
                {
                    liantemp = soulist[i + 1];
                    soulist[i + 1] = soulist[i];
                    soulist[i] = liantemp;
                }
                else if (soulist[i + 1].Rank == soulist[i].Rank && values1.lv == values.lv && values1.exp > values.exp)
                {
                    liantemp = soulist[i + 1];
                    soulist[i + 1] = soulist[i];
                    soulist[i] = liantemp;
                }
                else if (soulist[i + 1].Rank == soulist[i].Rank && values1.lv == values.lv && values1.exp == values.exp
                    && soulist[i + 1].basicID > soulist[i].basicID)
                {
                    liantemp = soulist[i + 1];
                    soulist[i + 1] = soulist[i];
                    soulist[i] = liantemp;
                }
            }
        }
    }

    public void setselect(itemObject selectitem)
    {
        // Selecting the soul that is already shown returns early, so the labels and the highlight
        // in the list are not redrawn.
        if (m_selectitem != null && selectitem != null && m_selectitem.propID.Equals(selectitem.propID))
            return;
        m_selectitem = selectitem;
        if (m_selectitem == null)
        {
            m_souinforobj.SetActive(false);

        }
        else
        {
            m_souinforobj.SetActive(true);
            Z_Soul zsoulitem = (Z_Soul)m_selectitem.Item;
            hunshuxing_Data zsoudata = (hunshuxing_Data)m_selectitem.Data;
            m_hunname.text = zsoudata.GetHunshuxingName(zsoulitem.lv);
            string[] laststrarray;
            int testgrown;
            C_XiaohaoshowManager.GetJiChu(zsoulitem, out laststrarray, out testgrown);
            string desstr = string.Empty;
            // Only the first string from GetJiChu is used, and testgrown is ignored.
            desstr = laststrarray[0];
            // The [00ff00]…[-] markup colours the born bonus green in the label; born is truncated
            // to an int.
            desstr = desstr + "\n\n" + C_XiaohaoshowManager.GetShowStr(zsoulitem) + "[00ff00]+" + ((int)zsoulitem.born) + "[-]";
            // Below level 6 only the base text is shown. Levels 6 to 10 add the GetErJie text, and
            // level 11 and above add GetSanJie after it as well.
            if (zsoulitem.lv < 6)
            {
            }
            else if (zsoulitem.lv < 11)
            {
                desstr = desstr + "\n\n" + C_XiaohaoshowManager.GetErJie(zsoulitem);
            }
            else
            {
                desstr = desstr + "\n\n" + C_XiaohaoshowManager.GetErJie(zsoulitem) + "\n\n" + C_XiaohaoshowManager.GetSanJie(zsoulitem);
            }
            m_jiacheng.text = desstr;
        }
        m_hunpacks.setselect(m_selectitem);
    }

    /// <summary>
    /// button1 to button8 select tabs 0 to 7. Each one returns early if its tab is already active,
    /// which avoids an unneeded rebuild.
    /// </summary>
    public void button1()
    {
        if (m_selectindex == 0)
            return;
        m_selectindex = 0;
        setcheck();
        refresh();
    }
    public void button2()
    {
        if (m_selectindex == 1)
            return;
        m_selectindex = 1;
        setcheck();
        refresh();
    }
    public void button3()
    {
        if (m_selectindex == 2)
            return;
        m_selectindex = 2;
        setcheck();
        refresh();
    }
    public void button4()
    {
        if (m_selectindex == 3)
            return;
        m_selectindex = 3;
        setcheck();
        refresh();
    }
    public void button5()
    {
        if (m_selectindex == 4)
            return;
        m_selectindex = 4;
        setcheck();
        refresh();
    }
    public void button6()
    {
        if (m_selectindex == 5)
            return;
        m_selectindex = 5;
        setcheck();
        refresh();
    }
    public void button7()
    {
        if (m_selectindex == 6)
            return;
        m_selectindex = 6;
        setcheck();
        refresh();
    }
    public void button8()
    {
        if (m_selectindex == 7)
            return;
        m_selectindex = 7;
        setcheck();
        refresh();
    }
    /// <summary>
    /// Checks only the box whose index matches m_selectindex and unchecks the rest, so the checkbox
    /// order must match the tab order.
    /// </summary>
    public void setcheck()
    {
        for (int i = 0; i < m_checkboxs.Length; i++)
        {
            if (i == m_selectindex)
            {
                m_checkboxs[i].isChecked = true;
            }
            else
            {
                m_checkboxs[i].isChecked = false;
            }
        }
    }

    public void xiangqianbtn()
    {
        if (m_selectitem == null)
            return;
        // obj is built but not used; the request carries only the equipment propID and the array.
        SFSObject obj = new SFSObject();

        // The array holds the count 1 followed by the propID of the selected soul.
        ISFSArray swjarr = new SFSArray();
        swjarr.AddInt(1);
        swjarr.AddUtfString(m_selectitem.propID);
        NetworkManager.getInstants().SwallSoulEaterinfo(m_selectequip.propID, swjarr);
        G_MusicManager.playEffectMusic("sys15", true, false, 0, 0);
        // A wait dialog stays up until a response handler hides it; finishxiangqian in
        // C_XiangQianManager calls HideDialog.
        C_WaiteControl.ShowDialog();
    }
}
