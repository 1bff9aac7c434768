/*
 * Coordinates four pack grids for equipment, materials, props and other items. RefreshData stores
 * the input callbacks and the mode, then rebuilds all four grids from the player's data.
 * RefreshShow reads the items currently chosen in C_ForgeMonoManager and asks each grid to show
 * them as reserved. A grid that reports a deleted item is rebuilt, and the reservation is applied
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_Forge_RightManager : MonoBehaviour 
{
    public C_Forge_Packs m_equippacks;
    public C_Forge_Packs m_materialpacks;
    public C_Forge_Packs m_proppacks;
    public C_Forge_Packs m_otherpacks;
    public GameObject m_darantishi;
    /// <summary>
    /// Mode passed to ShowEquip, where 0 and 1 select different equipment filters.
    /// </summary>
    private int m_type;

    private Action m_mousedown;
    private Action m_mouseup;
    private Action m_mouseclick;
    private Action m_dropother;

    void Start()
    {
    }

    public void RefreshData(Action mousedown, Action mouseup, Action mouseclick, Action dropother,int type)
    {
        m_mousedown = mousedown;
        m_mouseup = mouseup;
        m_mouseclick = mouseclick;
        m_dropother = dropother;
        m_type = type;

        ShowEquip(m_type);
        ShowMaterail();
        ShowProp();
        ShowOther();
    }

    public void RefreshShow(int maternum)
    {
        // The IDs default to "0" or 0. The material and other IDs are read only when equipment is
        // chosen too, and the prop ID only when both equipment and material are chosen.
        string _equipid = "0";
        int _metrialid = 0;
        string _propid = "0";
        string _otherid = "0";

        if (C_ForgeMonoManager.g_equipdata != null)
        {
            _equipid = C_ForgeMonoManager.g_equipdata.m_PID;

            if (null != C_ForgeMonoManager.g_materildata)
            {
                _metrialid = C_ForgeMonoManager.g_materildata.m_itemobj.basicID;
                // The other grid is matched against the material's propID string.
                _otherid = C_ForgeMonoManager.g_materildata.m_itemobj.propID;
                if (null != C_ForgeMonoManager.g_propdata)
                {
                    _propid = C_ForgeMonoManager.g_propdata.m_PID;
                }
            }
        }

        // A true result means a cell dropped its item; rebuilding and then reapplying the same
        // reservation redraws the fresh cells with correct counts.
        if (m_equippacks.shownumber(_equipid, 1))
        {
            ShowEquip(m_type);
            m_equippacks.shownumber(_equipid, 1);
        }
        // Materials are matched by basic ID and reserved maternum units at a time.
        if (m_materialpacks.shownumber(_metrialid, maternum))
        {
            ShowMaterail();
            m_materialpacks.shownumber(_metrialid, maternum);
        }
        if (m_proppacks.shownumber(_propid, 1))
        {
            ShowProp();
            m_proppacks.shownumber(_propid, 1);
        }
        if (m_otherpacks.shownumber(_otherid, 1))
        {
            ShowOther();
            m_otherpacks.shownumber(_otherid, 1);
        }
    }

    public void ShowEquip(int type)
    {
        ArrayList _list;
        _list = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(),new int[]{-1,-1});
        ArrayList _list2 = new ArrayList();

        // Mode 0 first adds every worn slot whose ID is neither empty nor "0", so worn items come
        // before package items.
        if (type == 0)
        {
            string[] _equips = Z_Player_Manager.getInstants().getPlayeInfo().getEquip();
            for (int i = 0; i < _equips.Length; i++)
            {
                if (!_equips[i].Equals(string.Empty) && !_equips[i].Equals("0"))
                {
                    PackageBox _packbox = new PackageBox();
                    _packbox.propID = _equips[i];
                    _packbox.boxState = 1;
                    _list2.Add(_packbox);
                }
            }
        }

        // While guide 156 is unfinished, the best weapon's basic ID is remembered so that matching
        // items can be moved to the front.
        int kuaisujinhua = 0;
        if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(156))
        {
            itemObject _iobj = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetBestWeapon();
            if (_iobj != null)
            {
                kuaisujinhua = _iobj.basicID;
            }
        }

        for (int i = 0; i < _list.Count; i++)
        {
            itemObject _itemobj = _list[i] as itemObject;
            if (_itemobj != null && _itemobj.basicID != 0)
            {
                PackageBox _temp = new PackageBox();
                _temp.propID = _itemobj.propID;
                _temp.boxState = 1;

                // In mode 1, basic ID 110999 goes to the front; in mode 0 with the guide
                // unfinished, any item sharing the best weapon's basic ID goes to the front. A
                // later front insertion lands ahead of earlier ones.
                if (type == 1 && _itemobj.basicID == 110999)
                {
                    _list2.Insert(0, _temp);
                }
                else if (type == 0 && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(156) && kuaisujinhua == _itemobj.basicID)
                {//不处于快速强化阶段时,检测到武器就优先显示这件装备
                    _list2.Insert(0, _temp);
                }
                else
                {
                    _list2.Add(_temp);
                }
            }
        }

        List<C_PackData> fansonglist = new List<C_PackData>();

        // Only boxes with a non-zero state and m_Type 1 are kept. Mode 0 keeps equipment whose
        // getType is 1, mode 1 keeps equipment whose getSuipiannub string does not start with "0",
        // and any other mode keeps nothing.
        if (type == 0)
        {
            for (int i = 0; i < _list2.Count; i++)
            {
                PackageBox _packbox = _list2[i] as PackageBox;
                if (_packbox.boxState != 0)
                {
                    C_PackData _temp = C_PacksManager.GetPackData(_packbox, Z_Player_Manager.getInstants());
                    if (_temp.m_Type == 1)
                    {
                        Z_Equip_data _equipdata = _temp.m_itemobj.Data as Z_Equip_data;
                        if (type == 0 && _equipdata.getType() == 1)
                        {
                            fansonglist.Add(_temp);
                        }
                        else if (type == 1 && !_equipdata.getSuipiannub().Substring(0, 1).Equals("0"))
                        {
                            fansonglist.Add(_temp);
                        }
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < _list2.Count; i++)
            {
                PackageBox _packbox = _list2[i] as PackageBox;
                if (_packbox.boxState != 0)
                {
                    C_PackData _temp = C_PacksManager.GetPackData(_packbox, Z_Player_Manager.getInstants());
                    if (_temp.m_Type == 1)
                    {
                        Z_Equip_data _equipdata = _temp.m_itemobj.Data as Z_Equip_data;
                        if (type == 0 && _equipdata.getType() == 1)
                        {
                            fansonglist.Add(_temp);
                        }
                        else if (type == 1 && !_equipdata.getSuipiannub().Substring(0, 1).Equals("0"))
                        {
                            fansonglist.Add(_temp);
                        }
                    }
                }
            }
        }
        // The equipment grid uses cell type 1 and pads to 15 cells.
        m_equippacks.show(fansonglist, 1, 15, m_mousedown, m_mouseup, m_mouseclick, m_dropother);
    }


    public void RemoveEquip(string equipid,int type)
    {
        m_equippacks.RemoveEquip(equipid, type);
    }

    /// <summary>
    /// Lists owned items with basic IDs 610001 and 610002, with counts taken from the package, as
    /// type 2 cells padded to 5.
    /// </summary>
    public void ShowMaterail()
    {
        List<C_PackData> _list = new List<C_PackData>();
        for (int i = 1; i < 3; i++)
        {
            int _tempid = 610000 + i;
            itemObject _iobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(_tempid);
            if (_iobj != null)
            {
                PackageBox _packbox = new PackageBox();
                _packbox.propID = _iobj.propID;
                _packbox.boxState = 1;
                C_PackData _temp = C_PacksManager.GetPackData(_packbox, Z_Player_Manager.getInstants());
                _temp.m_Number = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(_tempid, Z_Player_Manager.getInstants());
                _list.Add(_temp);
            }
        }
        m_materialpacks.show(_list, 2, 5, m_mousedown, m_mouseup, m_mouseclick, m_dropother);
    }

    public void ShowProp()
    {
        List<C_PackData> _list = new List<C_PackData>();
        // Props are basic IDs 620001 to 620005, the same range CheckProp accepts, shown as type 3
        // cells padded to 5.
        for (int i = 1; i < 6; i++)
        {
            int _tempid = 620000 + i;
            itemObject _iobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(_tempid);
            if (_iobj != null)
            {
                PackageBox _packbox = new PackageBox();
                _packbox.propID = _iobj.propID;
                _packbox.boxState = 1;
                C_PackData _temp = C_PacksManager.GetPackData(_packbox, Z_Player_Manager.getInstants());
                _list.Add(_temp);
            }
        }
        m_proppacks.show(_list, 3, 5, m_mousedown, m_mouseup, m_mouseclick, m_dropother);
    }

    public void ShowOther()
    {
        List<C_PackData> _list = new List<C_PackData>();
        // Enchant items come from the package as ready-made boxes and are shown as type 4 cells
        // padded to 5.
        List<PackageBox> _items = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEnchantItemList(Z_Player_Manager.getInstants());
        for (int i = 0; i < _items.Count; i++)
        {
            C_PackData _temp = C_PacksManager.GetPackData(_items[i], Z_Player_Manager.getInstants());
            _list.Add(_temp);
        }
        m_otherpacks.show(_list, 4, 5, m_mousedown, m_mouseup, m_mouseclick, m_dropother);
    }

    public void ShowPropTeXiao()
    {
        m_proppacks.ShowTeXiao();
    }

    public void EnableSpringPanel()
    {
        m_equippacks.EnableSpringPanel();
        m_materialpacks.EnableSpringPanel();
        m_proppacks.EnableSpringPanel();
        m_otherpacks.EnableSpringPanel();
    }
}
