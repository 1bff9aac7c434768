/*
 * Builds the item list shown in a panel's right-hand area and hands it to m_equippacks for
 * display. RefreshData stores four input callbacks and a mode, then calls ShowEquip. ShowEquip
 * gathers candidate boxes (worn equipment first in mode 0, then package goods), converts them to
 * C_PackData, filters them by mode and passes the list and the stored callbacks to
 * m_equippacks.show. ReFreshNumber and RemoveEquip forward updates to m_equippacks, and
 * ReFreshNumber may rebuild the list with the stored mode. RefreshData therefore has to run first
 * so that the mode and callbacks are set.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

public class C_Resolve_RightManager : MonoBehaviour
{
    public C_Forge_Packs m_equippacks;
  
    /// <summary>
    /// Mode saved by RefreshData and reused by ReFreshNumber. Mode 0 adds worn equipment and keeps
    /// entries whose getType is 1. Mode 1 keeps entries whose getSuipiannub does not start with "0"
    /// and puts basic ID 110999 at the front.
    /// </summary>
    private int m_type; 

    /// <summary>
    /// The callbacks are kept so that each rebuild passes the same handlers to m_equippacks.show.
    /// They stay null until RefreshData runs.
    /// </summary>
    private System.Action m_mousedown;
    private System.Action m_mouseup;
    private System.Action m_mouseclick;
    private System.Action m_dropother;
    // Use this for initialization
    void Start ()
    {
    }

    public void RefreshData(System.Action mousedown,
        System.Action mouseup,
        System.Action mouseclick,
        System.Action dropother, int type)
    {
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_mouseclick = mouseclick;
        m_dropother = dropother;
        m_type = type;
        ShowEquip(m_type);
    }

    public void ShowEquip(int type)
    {
        // Entries in this list can be null or have basicID 0; the loop below skips both.
        ArrayList packList = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(),
            new int[2] { -1, -1 });
        ArrayList boxList = new ArrayList();
        // In mode 0, worn items go into boxList before any package item, so they come first in the
        // shown list. Slots holding an empty string or "0" are skipped.
        if (type == 0)
        {
            string[] equips = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
            //方向主动分解
            for (int index = 0; index < equips.Length; index++)
            {
                if (!equips[index].Equals(string.Empty) && !equips[index].Equals("0"))
                {
                    PackageBox pbx = new PackageBox();
                    pbx.propID = equips[index];
                    // A boxState of 1 lets the box through the conversion loop below, which drops
                    // every box whose state is 0.
                    pbx.boxState = 1;
                    boxList.Add(pbx);
                }
            }
        }

        for (int index = 0; index < packList.Count; index++)
        {
            itemObject itemobj = packList[index] as itemObject;
            if (itemobj != null && itemobj.basicID != 0)
            {
                PackageBox pbx = new PackageBox();
                pbx.propID = itemobj.propID;
                pbx.boxState = 1;
                // Insert(0) pushes earlier entries back. If several 110999 items are present, the
                // last one found ends up first.
                if (type == 1 && itemobj.basicID == 110999)
                {
                    boxList.Insert(0, pbx);
                }
                else
                {
                    boxList.Add(pbx);
                }
            }
            else
            {
            }
        }
        List<C_PackData> items = new List<C_PackData>();
        for (int i = 0; i < boxList.Count; i++)
        {
            PackageBox pbox = boxList[i] as PackageBox;
            if (pbox.boxState != 0)
            {
                C_PackData data = C_PacksManager.GetPackData(pbox, Z_Player_Manager.getInstants());
                // Only m_Type 1 data is cast to Z_Equip_data. Mode 1 needs getSuipiannub to return
                // at least one character, because Substring(0, 1) throws on an empty string.
                if (data.m_Type == 1)
                {
                    Z_Equip_data zdata = data.m_itemobj.Data as Z_Equip_data;
                    if (type == 0 && zdata.getType() == 1)
                    {
                        items.Add(data);
                    }
                    else if (type == 1 
                        && !zdata.getSuipiannub().Substring(0, 1).Equals("0"))
                    {
                        items.Add(data);
                    }
                }
            }
        }


        // The list order follows boxList. The 1 and 30 are passed through unchanged.
        m_equippacks.show(items, 1, 30, m_mousedown, m_mouseup, m_mouseclick, m_dropother);
    }

    public void RemoveEquip(string equipid, int type)
    {
        m_equippacks.RemoveEquip(equipid, type);
    }

    public void ReFreshNumber(List<string> pids)
    {
        // When shownumber returns true, the list is rebuilt with the stored mode. shownumber is
        // then called again so the counts land on the new entries.
        if(m_equippacks.shownumber(pids, 1))
        {
            ShowEquip(m_type);
            m_equippacks.shownumber(pids, 1);
        }
    }

    /// <summary>
    /// Looks up basic IDs 610001 and 610002 (index 1 and 2). For each item found it builds a
    /// C_PackData whose count comes from getItemNum.
    /// </summary>
    public void ShowMaterail()
    {
        List<C_PackData> items = new List<C_PackData>();

        for (int index = 1; index < 3; index++)
        {
            int ids2 = 610000 + index;
            itemObject itemx = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(ids2);
            if (itemx != null)
            {
                PackageBox pbox = new PackageBox();
                pbox.propID = itemx.propID;
                pbox.boxState = 1;
                C_PackData data = C_PacksManager.GetPackData(pbox, Z_Player_Manager.getInstants());
                data.m_Number = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(ids2,
                     Z_Player_Manager.getInstants());
                items.Add(data);
            }
        }
    }
    //强化界面进来的 出强化道具
    public void ShowProp()
    {
        List<C_PackData> items = new List<C_PackData>();

        // Looks up basic IDs 620001 to 620005. Unlike ShowMaterail and ShowOther, it keeps the
        // count that GetPackData returns.
        for (int index = 1; index < 6; index++)
        {
            int ids2 = 620000 + index;
            itemObject itemx = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(ids2);
            if (itemx != null)
            {
                PackageBox pbox = new PackageBox();
                pbox.propID = itemx.propID;
                pbox.boxState = 1;
                C_PackData data = C_PacksManager.GetPackData(pbox, Z_Player_Manager.getInstants());
                items.Add(data);
            }
        }
    }


    public void ShowOther()
    {
        List<C_PackData> items = new List<C_PackData>();

        // Looks up basic IDs 410001 to 410003 and overrides each count with getItemNum.
        for (int index = 1; index < 4; index++)
        {
            int ids2 = 410000 + index;
            itemObject itemx = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(ids2);
            if (itemx != null)
            {
                PackageBox pbox = new PackageBox();
                pbox.propID = itemx.propID;
                pbox.boxState = 1;
                C_PackData data = C_PacksManager.GetPackData(pbox, Z_Player_Manager.getInstants());
                data.m_Number = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(ids2,
                     Z_Player_Manager.getInstants());
                items.Add(data);
            }
        }
    }

    public void ShowPropTeXiao()
    {

    }

    public void EnableSpringPanel()
    {
        m_equippacks.EnableSpringPanel();
    }
}
