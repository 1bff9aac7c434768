/*
 * Fills the left panel with the materials that fit the manager's selected equipment and decides
 * what the action button does. show refreshes the top info block, rebuilds the material row
 * through UpdateItems and restyles the tab buttons. UpdateItems reuses or clones children under
 * items_tran and checks the player's package for each material. It reports the result to the
 * manager through setBtnType: 0 for no materials, 1 when one is missing, 2 when all are owned,
 * together with the last material's id. In AOYI mode it clicks the remembered entry instead, and
 * SelectAoYi sets the button state for that single chosen material.
 */
using UnityEngine;
using System.Collections;
using LitJson;

/// <summary>
/// 淬火界面左边下面装备介绍界面
/// 时间 2014年12月17日15:59:18
/// </summary>
public class Z_CuiHuo_LeftInfo : MonoBehaviour 
{

    public Z_CuiHuo_Manager cuihuo_manager;

    public Z_CuiHuo_FuncBtn[] func_btns;
    public Z_CuiHuo_LeftUpInfo up_info;

    public Transform items_tran;
    public GameObject dazao_go;
    public UILabel dazao_label;
    public UISprite dazao_wz_sp;

    public GameObject no_equip_go;
    public UILabel tip_label;

    public GameObject only_go_res;
    /// <summary>
    /// Candidate materials as Z_Item_data. In AOYI mode the field is replaced by the list returned
    /// from getItemListByStuffType rather than refilled.
    /// </summary>
    private ArrayList item_list = new ArrayList();

    /// <summary>
    /// Material chosen in AOYI mode; the manager's CuiHuoAoYi reads its basicID when sending the
    /// request.
    /// </summary>
    public itemObject cuihuo_aoyi_select_io;

    /// <summary>
    /// Z_OnlyItem components for the current item_list, in the same order, so an index here matches
    /// aoyi_select_index.
    /// </summary>
    private ArrayList only_item_list = new ArrayList();

    /// <summary>
    /// 判断是否满足淬火条件
    /// </summary>
    public bool isCanDaZao = false;

    int need_tiepian_id = 0;

    /// <summary>
    /// Index of the AOYI material selected last. It survives refreshes and falls back to 0 when it
    /// is outside the new list.
    /// </summary>
    public int aoyi_select_index = 0;

	// Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// Entry point called by the manager after each selection or mode change. It stores the manager
    /// first, because UpdateItems and the tab buttons read from it.
    /// </summary>
    public void show(Z_CuiHuo_Manager cuihuo_manager)
    {
        this.cuihuo_manager = cuihuo_manager;

        // The top block is re-initialised on every show, so it always follows the manager's
        // current select_io, including null.
        up_info.Init(cuihuo_manager, cuihuo_manager.select_io);

        UpdateItems();

        for (int i = 0; i < func_btns.Length;i++ )
		{
			func_btns[i].Select(cuihuo_manager.cuihuo_type);
		}
    }


    /// <summary>
    /// Rebuilds the material row for the current mode and selection, then sets isCanDaZao and the
    /// manager's button state.
    /// </summary>
    public void UpdateItems()
    {
        // Minimum Rank the selected equipment needs: 0 for MOTIE, so any equipment passes, and 1
        // for AOYI.
        int need_rang = 0;

        // Reset so that an earlier true cannot survive. It becomes true again below only when
        // every listed MOTIE material is owned, or later in SelectAoYi.
        isCanDaZao = false;

        if (cuihuo_manager.cuihuo_type==Z_CuiHuo_Manager.CUIHUO_TYPE.MOTIE)
        {
            // Only items of stuff type 20 are considered for MOTIE.
            ArrayList list = Z_Item_data_Control.getInstants().getItemListByStuffType(20);
         
            item_list.Clear();

            if (cuihuo_manager.select_io!= null)
            {
                Z_Equip_data equip_data = (Z_Equip_data)cuihuo_manager.select_io.Data;

                int lv = equip_data.getLevel();

                for (int i = 0; i < list.Count; i++)
                {
                    Z_Item_data item = (Z_Item_data)list[i];

                    // The second integer of the effect string is the match level, so the string
                    // must hold at least two values. An item fits when the equipment level lies in
                    // the ten levels ending at that value: match level 40 accepts levels 31 to 40
                    // and rejects 30 and 41.
                    int[] effects = Z_Tools.SplitStringToIntArray(item.getEffect());

                    int match_lv = effects[1];

                    if (lv <= match_lv && lv > match_lv - 10)
                    {
                        item_list.Add(item);
                    }
                }
            }
            
        }
        else if (cuihuo_manager.cuihuo_type == Z_CuiHuo_Manager.CUIHUO_TYPE.AOYI)
        {
            need_rang = 1;

            // Every item of stuff type 19 is offered, with no level filter.
            item_list = Z_Item_data_Control.getInstants().getItemListByStuffType(19);
        }

        // The Z_OnlyItem list is rebuilt on every call, while the scene objects under items_tran
        // are reused.
        only_item_list.Clear();

        if (cuihuo_manager.select_io != null)
        {          
            // For example, an AOYI request on rank 0 equipment fails this test and falls to the
            // red tip below.
            if (cuihuo_manager.select_io.Rank >= need_rang)
            {
                dazao_go.SetActive(true);
                if (item_list.Count == 0)
                {
                    items_tran.gameObject.SetActive(false);
                    no_equip_go.SetActive(true);

                    // setBtnType(0) also resets need_item_id to 0, so DaZaoBtn does nothing in
                    // this state.
                    tip_label.text = Z_Tools.ui_chars_get("meiyoupeitaodemotie");
                    cuihuo_manager.setBtnType(0);

                }
                else
                {
                    items_tran.gameObject.SetActive(true);
                    no_equip_go.SetActive(false);

                    //隐藏其他装备
                    for (int i = 0; i < items_tran.childCount; i++)
                    {
                        // All pooled children are hidden first and only the ones still needed are
                        // enabled again, so leftovers from a longer earlier list stay hidden.
                        items_tran.GetChild(i).gameObject.SetActive(false);
                    }

                    bool is_can = true;
                    int last_basicid = 0;

                    for (int i = 0; i < item_list.Count; i++)
                    {
                        Z_Item_data item_data = (Z_Item_data)item_list[i];

                        // Children are named OnlyItem00, OnlyItem01 and so on. An existing child
                        // is reused, and only_go_res is cloned only when that name is missing.
                        Transform clone_tran = items_tran.FindChild("OnlyItem" + i.ToString("d2"));
                        if (clone_tran == null)
                        {
                            GameObject go = (GameObject)Instantiate(only_go_res);
                            clone_tran = go.transform;
                        }
                        clone_tran.name = "OnlyItem" + i.ToString("d2");
                        clone_tran.parent = items_tran;
                        // Entries sit in a row 100 units apart, so index 2 is at x = 200.
                        clone_tran.localPosition = new Vector3(100 * i, 0, 0);
                        clone_tran.localScale = Vector3.one;
                        clone_tran.gameObject.SetActive(true);

                        Z_OnlyItem only_item_info = clone_tran.GetComponent<Z_OnlyItem>();

                        itemObject new_io = new itemObject();
                        new_io.NewItemObject(item_data, 2);

                        only_item_info.isNeedName = true;
                        only_item_info.name_label.transform.localPosition = new Vector3(only_item_info.name_label.transform.localPosition.x, 30, only_item_info.name_label.transform.localPosition.z);
                        if (cuihuo_manager.cuihuo_type == Z_CuiHuo_Manager.CUIHUO_TYPE.AOYI)
                        {
                            only_item_info.ClickType = 1; 
                            only_item_info.cuihuo_leftInfo = this;
                        }
                        else
                        {
                            only_item_info.ClickType = 0;
                        }

                        only_item_info.Init(new_io, 1, true);

                        // A single material with a count below 1 clears is_can. The MOTIE button
                        // is ready only when the player holds at least one of each listed item.
                        int have_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(new_io.basicID, Z_Player_Manager.getInstants());
                        if (have_num < 1)
                        {
                            is_can = false;
                        }

                        // Only the last entry's id survives the loop and is passed to setBtnType.
                        last_basicid = new_io.basicID;

                        only_item_list.Add(only_item_info);
                    }

                    if (cuihuo_manager.cuihuo_type == Z_CuiHuo_Manager.CUIHUO_TYPE.AOYI)
                    {

                        // The remembered index may outlast a shorter list; for example, index 3
                        // with two entries falls back to 0.
                        if (aoyi_select_index >= only_item_list.Count)
                        {
                            aoyi_select_index = 0;
                        }
                        Z_OnlyItem item = (Z_OnlyItem)only_item_list[aoyi_select_index];

                        // In AOYI mode this branch sets no button state itself and relies on the
                        // click of the chosen entry.
                        item.OnClick();
                    }
                    else
                    {
                        if (is_can)
                        {
                            isCanDaZao = true;

                            cuihuo_manager.setBtnType(2, last_basicid);


                            // isMoTie on the selected equipment picks the ready label:
                            // chongzhi000001 when true, cuihuo otherwise. The sprite scale is 61
                            // by 28 in both cases.
                            bool is_motier = cuihuo_manager.select_io.isMoTie();

                            if (is_motier)
                            {
                                dazao_wz_sp.spriteName = "wz_chongzhi01";
                                dazao_wz_sp.transform.localScale = new Vector3(61, 28, 1);
                                dazao_label.text = Z_Tools.ui_chars_get("chongzhi000001");
                            }
                            else
                            {
                                dazao_wz_sp.spriteName = "wz_cuihuo";
                                dazao_wz_sp.transform.localScale = new Vector3(61, 28, 1);
                                dazao_label.text = Z_Tools.ui_chars_get("cuihuo");
                            }

                        }
                        else
                        {
                            // The missing-material state uses a wider 93 by 24 sprite and
                            // setBtnType(1). DaZaoBtn then uses the id to open forging for that
                            // item.
                            dazao_wz_sp.spriteName = "wz_dazaocailiao";
                            dazao_wz_sp.transform.localScale = new Vector3(93, 24, 1);
                            cuihuo_manager.setBtnType(1, last_basicid);
                            dazao_label.text = Z_Tools.ui_chars_get("dazaocailiao");
                        }
                    }

                }
            }
            else
            {
                // The equipment's rank is too low for this mode, so the action button and the
                // materials are hidden and a red tip is shown.
                dazao_go.SetActive(false);
                items_tran.gameObject.SetActive(false);
                no_equip_go.SetActive(true);
                tip_label.text = "[ff0000]" + Z_Tools.ui_chars_get("putongzhuangbeibunengaoyi") + "[-]";
            }
            
        }
        else
        {
            dazao_go.SetActive(false);
            items_tran.gameObject.SetActive(false);
            no_equip_go.SetActive(true);
            // With no selection, the tip depends on whether the mode's equipment list has entries.
            // If it does, the player is asked to choose one; otherwise the message is specific to
            // AOYI or MOTIE.
            if (cuihuo_manager.my_euqip_list.Count>0)
            {
                tip_label.text = Z_Tools.ui_chars_get("qingxuanzeyigezhuangbei");
            }
            else if (cuihuo_manager.cuihuo_type == Z_CuiHuo_Manager.CUIHUO_TYPE.AOYI)
            {
                tip_label.text = Z_Tools.ui_chars_get("wukeaoyidezhuangbei");
            }
            else
            {
                tip_label.text = Z_Tools.ui_chars_get("wukemotiedezhuangbei");
            }
        }
    }


    /// <summary>
    /// Records the chosen AOYI material, highlights it and sets isCanDaZao and the manager's button
    /// state for that material alone.
    /// </summary>
    public void SelectAoYi(itemObject aoyi_io, Z_OnlyItem only_item)
    {
        cuihuo_aoyi_select_io = aoyi_io;

        for (int i = 0; i < only_item_list.Count; i++)
        {
            Z_OnlyItem temp_only_item = (Z_OnlyItem)only_item_list[i];
            // Each entry is told which one was picked. The entry that reports isSelect afterwards
            // becomes aoyi_select_index, so a later UpdateItems clicks the same position again.
            temp_only_item.Select(only_item);

            if (temp_only_item.isSelect)
            {
                aoyi_select_index = i;
            }
        }

        // Only this one material is checked here, unlike the all-materials check in UpdateItems.
        int have_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(cuihuo_aoyi_select_io.basicID, Z_Player_Manager.getInstants());
        bool is_can = true;
        int last_basicid = 0;
        if (have_num < 1)
        {
            is_can = false;
        }

        last_basicid = cuihuo_aoyi_select_io.basicID;
        isCanDaZao = false;
        if (is_can)
        {
            isCanDaZao = true;

            cuihuo_manager.setBtnType(2, last_basicid);

            // select_io can be null here. In that case the plain cuihuo label is used; otherwise
            // isAoYi chooses between the two labels.
            if (cuihuo_manager.select_io != null)
            {
                bool is_aoyi = cuihuo_manager.select_io.isAoYi();

                if (is_aoyi)
                {
                    dazao_wz_sp.spriteName = "wz_chongzhi01";
                    dazao_wz_sp.transform.localScale = new Vector3(61, 28, 1);
                    dazao_label.text = Z_Tools.ui_chars_get("chongzhi000001");
                }
                else
                {
                    dazao_wz_sp.spriteName = "wz_cuihuo";
                    dazao_wz_sp.transform.localScale = new Vector3(61, 28, 1);
                    dazao_label.text = Z_Tools.ui_chars_get("cuihuo");
                }
            }
            else
            {
                dazao_wz_sp.spriteName = "wz_cuihuo";
                dazao_wz_sp.transform.localScale = new Vector3(61, 28, 1);
                dazao_label.text = Z_Tools.ui_chars_get("cuihuo");
            }

        }
        else
        {
            dazao_wz_sp.spriteName = "wz_dazaocailiao";
            dazao_wz_sp.transform.localScale = new Vector3(93, 24, 1);
            cuihuo_manager.setBtnType(1, last_basicid);
            dazao_label.text = Z_Tools.ui_chars_get("dazaocailiao");
        }
    }
}
