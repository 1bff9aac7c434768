/*
 * Controls the forge panel that applies MOTIE or AOYI material to equipment. SetCuiHuoType is the
 * main path: it rebuilds my_euqip_list, redraws the right-hand equipment rows, picks a selection
 * through UpdateInfo and lets Z_CuiHuo_LeftInfo work out the button state, which comes back
 * through setBtnType. DaZaoBtn acts on that state. It either sends the player to forging for the
 * missing material or sends the request through NetworkManager, after a confirmation tip when the
 * equipment already carries a bonus. Update polls the static flags isUpdateCuihuoInfo and
 * isUpdateRightEquip, and it keeps the scroll arrows in step with the scroll bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 淬火界面管理类
/// 时间 2014年12月17日15:04:57
/// </summary>
public class Z_CuiHuo_Manager : MonoBehaviour 
{
    public C_LianQiMonoManager lianqi_monomanager;

    /// <summary>
    /// 淬火界面类型
    /// </summary>
    public enum CUIHUO_TYPE { NONE, MOTIE,AOYI };
    /// <summary>
    /// NONE is the default and is restored by hide; show turns it into MOTIE.
    /// </summary>
    public CUIHUO_TYPE cuihuo_type;

    //右边装备信息物体
    public GameObject equip_info_res_go;
    public UITable equip_table;
    /// <summary>
    /// Z_CuiHuo_EquipInfo rows currently shown, in list order. Equipment whose part is above 10
    /// gets no row.
    /// </summary>
    ArrayList equip_info_list = new ArrayList();

    /// <summary>
    /// Equipment offered in the current mode, with worn items first. GetEquipList replaces this
    /// field with a new list.
    /// </summary>
    public ArrayList my_euqip_list = new ArrayList();

    public UIScrollBar scroll_bar;

    public Z_CuiHuo_LeftInfo left_info;

    public GameObject up_jiantou;
    public GameObject down_jiantou;

    /// <summary>
    /// Equipment being worked on. While it is null, DaZaoBtn does nothing.
    /// </summary>
    public itemObject select_io;

    /// <summary>
    /// Set by Z_CuiHuo_LeftInfo. A value of 1 makes DaZaoBtn open forging with need_item_id, 2
    /// performs the action, and any other value does nothing.
    /// </summary>
    public int btn_type = 0;

    /// <summary>
    /// Recomputed in TuiXiaBtn and read by TuiXiaOKBtn, so the confirmation has to follow that
    /// call.
    /// </summary>
    int cost_diamond = 100;//翱翼脱下需要的费用（暂时都为人的）

    int need_item_id = 0;//提升装备当前所需要的物品ID

    int need_min_rank = 0;

    int min_equip_lv = 0;

    /// <summary>
    /// Static, so any code can request a refresh; Update handles it on the next frame and clears
    /// the flag.
    /// </summary>
    public static bool isUpdateCuihuoInfo = false;

    public static bool isUpdateRightEquip = false;

    // Use this for initialization
    void Start()
    {
    }

    public void show()
    {
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "cuihuoshow");
		
        // If cuihuo_type is not NONE, the panel is only reactivated here without a refresh.
        select_io = null;

        gameObject.SetActive(true);

        if (cuihuo_type==CUIHUO_TYPE.NONE)
        {
            SetCuiHuoType(CUIHUO_TYPE.MOTIE);
        }
        scroll_bar.scrollValue = 0;
    }

    public void hide()
    {
        gameObject.SetActive(false);

        cuihuo_type = CUIHUO_TYPE.NONE;

        select_io = null;
    }

    /// <summary>
    /// 设置淬火的类型
    /// </summary>
    /// <param name="ch_type"></param>
    public void SetCuiHuoType(CUIHUO_TYPE ch_type)
    {
        cuihuo_type = ch_type;

        // Order matters. The list must exist before the rows are built, and the rows must exist
        // before UpdateInfo marks the selected one.
        GetEquipList();

        UpdateRightEquip();

        if (my_euqip_list.Count>0)
        {
            // A select_io that is still set is kept; otherwise the first entry is taken.
            if (select_io==null)
            {
                UpdateInfo((itemObject)my_euqip_list[0]);                
            }
            else
            {
                UpdateInfo(select_io);
            }
        }
        else
        {
            UpdateInfo(null);
        }

        left_info.show(this);

        // Guide step 51 applies once step 50 is finished. The first equipment of level 30 or more
        // is selected and a hint is shown, but only if isCanDaZao is true for the equipment
        // selected before this check. Otherwise step 51 is marked finished.
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(50) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(51))
        {
            int match_index = -1;
            for (int i = 0; i < my_euqip_list.Count;i++ )
            {
                itemObject io = my_euqip_list[i] as itemObject;
                Z_Equip_data equip_data = io.Data as Z_Equip_data;

                if (equip_data.getLevel() >= 30)
                {
                    match_index = i;
                    break;
                }
            }

            if (match_index >= 0 && left_info.isCanDaZao)
            {
                UpdateInfo((itemObject)my_euqip_list[match_index]);
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "cancuihuo");
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(51);
            }

        }

        // Same pattern for steps 69 and 70, matching the first equipment with a rank above 0.
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(69) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(70))
        {
            int match_index = -1;
            for (int i = 0; i < my_euqip_list.Count; i++)
            {
                itemObject io = my_euqip_list[i] as itemObject;
                Z_Equip_data equip_data = io.Data as Z_Equip_data;

                if (equip_data.getRank() > 0)
                {
                    match_index = i;
                    break;
                }
            }

            if (match_index >= 0 && left_info.isCanDaZao)
            {
                UpdateInfo((itemObject)my_euqip_list[match_index]);
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canaoyi");
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(70);
            }

        }

        scroll_bar.scrollValue = 0;
    }



    /// <summary>
    /// 更新右边的装备信息，点击会更新左边的信息
    /// </summary>
    public void UpdateRightEquip()
    {
        // Rows are pooled children of equip_table. All are hidden first, then the needed ones are
        // enabled again under the names CuiHuoEquip00, CuiHuoEquip01 and so on.
        equip_info_list.Clear();

        for (int i = 0; i < equip_table.transform.childCount; i++)
        {
            equip_table.transform.GetChild(i).gameObject.SetActive(false);
        }

        if (my_euqip_list.Count > 0)
        {
            for (int i = 0; i < my_euqip_list.Count; i++)
            {
                itemObject io = (itemObject)my_euqip_list[i];

                Z_Equip_data equip_data = io.Data as Z_Equip_data;
                if (equip_data.getPart() > 10)
                {
                    continue;
                }

                // The name uses the index in my_euqip_list, so skipped entries leave gaps in the
                // numbering.
                Transform clone_tran = equip_table.transform.FindChild("CuiHuoEquip" + i.ToString("d2"));
                if (clone_tran == null)
                {
                    GameObject go = (GameObject)Instantiate(equip_info_res_go);
                    clone_tran = go.transform;
                }

                clone_tran.gameObject.SetActive(true);
                clone_tran.name = "CuiHuoEquip" + i.ToString("d2");
                clone_tran.parent = equip_table.transform;
                clone_tran.localPosition = Vector3.zero;
                clone_tran.localScale = Vector3.one;
                clone_tran.gameObject.SetActive(true);

                Z_CuiHuo_EquipInfo info = clone_tran.GetComponent<Z_CuiHuo_EquipInfo>();

                info.Init(this, io);

                equip_info_list.Add(info);
            }
        }



        // With three rows or fewer, both arrows are hidden; with more, Update shows them according
        // to the scroll value.
        if (equip_info_list.Count <= 3)
        {
            up_jiantou.SetActive(false);
            down_jiantou.SetActive(false);
        }

        // Reposition lays the newly enabled rows out in the table.
        equip_table.Reposition();
    }

    /// <summary>
    /// 更新影响装备信息界面
    /// </summary>
    /// <param name="equip_io"></param>
    public void UpdateInfo(itemObject equip_io)
    {
        // In effect select_io always ends up equal to equip_io, null included. When Equals reports
        // a match, the existing reference is kept.
        if (select_io == null || !select_io.Equals(equip_io))
        {
            select_io = equip_io;
        }

        left_info.show(this);

        //设置右边装备选中效果
        if (select_io != null)
        {
            // Each row compares itself with select_io to show its selected look. With no
            // selection, rows keep their previous look.
            for (int i = 0; i < equip_info_list.Count; i++)
            {
                Z_CuiHuo_EquipInfo info = equip_info_list[i] as Z_CuiHuo_EquipInfo;
                info.Select(select_io);
            }
        }
    }

    /// <summary>
    /// need_item_id defaults to 0, which makes DaZaoBtn skip forging in state 1.
    /// </summary>
    public void setBtnType(int btn_type,int need_item_id=0)
    {
        this.btn_type = btn_type;
        this.need_item_id = need_item_id;
    }

    public void DaZaoBtn()
    {
        if (select_io != null)
        {
            if (btn_type == 1)//打造
            {
                // The item's stuff type picks the forging tab: 20 opens MO_TIE_SHI, 19 opens
                // AO_YI, and any other value keeps the current tab. The item id is handed over
                // before GongFangBtn switches panels.
                if (need_item_id != 0)
                {
                    Z_Item_data item = Z_Item_data_Control.getInstants().getItemDataByID(need_item_id);

                    if (item != null)
                    {
                        if (item.getStuff_type() == 20)
                        {
                            lianqi_monomanager.duanzao_manager.SetDuanZaoType(Z_DuanZaoNew_Manager.DUANZAO_TYPE.MO_TIE_SHI);
                        }
                        else if (item.getStuff_type() == 19)
                        {
                            lianqi_monomanager.duanzao_manager.SetDuanZaoType(Z_DuanZaoNew_Manager.DUANZAO_TYPE.AO_YI);
                        }

                        lianqi_monomanager.duanzao_manager.isShowDefine_type = true;
                        lianqi_monomanager.duanzao_manager.select_item_id = need_item_id;

                        lianqi_monomanager.GongFangBtn();
                    }

                }



            }
            else if (btn_type == 2)//淬火
            {
                Z_Equip equip = (Z_Equip)select_io.Item;
                if (cuihuo_type == CUIHUO_TYPE.MOTIE)
                {
                    bool need_confirm = false;
                    // A confirmation tip appears only when a MOTIE item is set and
                    // GetMoTieLastTime is positive. CuiHuoMoTie is then passed as the confirm
                    // callback.
                    if (equip.motie_item_id != 0 && equip.GetMoTieLastTime() > 0)
                    {
                        need_confirm = true;
                    }

                    if (need_confirm)
                    {
                        Z_BaseTip01.ShowBaseTip01(CuiHuoMoTie, null, Z_Tools.ui_chars_get("zhuangbeiyizhutie"));
                    }
                    else
                    {
                        CuiHuoMoTie();
                    }

                    // The guide event fires on the click even when only the tip has opened.
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "cuihuoclick");
                }
                else if (cuihuo_type == CUIHUO_TYPE.AOYI)
                {
                    // For AOYI, any existing set triggers the tip.
                    bool need_confirm = false;

                   //强制提示
                    if (equip.aoyi_tao_id != 0)
                    {
                        need_confirm = true;
                    }

                    if (need_confirm)
                    {
                        Z_BaseTip01.ShowBaseTip01(CuiHuoAoYi, null, Z_Tools.ui_chars_get("zhuangbeiyiaoyi"));
                    }
                    else
                    {
                        CuiHuoAoYi();
                    }

                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "aoyiclick");
                }
            }

        }
    }



    /// <summary>
    /// 得到装备集合
    /// </summary>
    public void GetEquipList()
    {
        my_euqip_list.Clear();


        if (cuihuo_type == CUIHUO_TYPE.MOTIE)
        {
            // Both modes load the same package list. They differ only in need_min_rank and
            // min_equip_lv used below: 0 and 0 for MOTIE, 1 and 30 for AOYI.
            need_min_rank = 0;
            min_equip_lv = 0;
            my_euqip_list = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
        }
        else
        {
            need_min_rank = 1;
            min_equip_lv = 30;
            my_euqip_list = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
        }



        // Sorting happens before the worn items are moved, so those stay ahead of the sorted
        // package items.
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().ExchangeSort(my_euqip_list);

        // Each worn item is removed from wherever it sits and, if its Rank reaches need_min_rank,
        // inserted at the front. Worn equipment therefore leads the list, with the last entry of
        // the equip array first.
        foreach (string propID in Z_Player_Manager.getInstants().getPlayeInfo().equip)
        {
            if (!string.IsNullOrEmpty(propID))
            {
                itemObject equip = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(propID);
                if (equip != null)
                {
                    if (my_euqip_list.Contains(equip))
                    {
                        my_euqip_list.Remove(equip);
                    }

                    if (equip.Rank >= need_min_rank)
                    {
                        my_euqip_list.Insert(0, equip);
                    }

                }
            }
        }

        // Removals are collected first and applied after the loop so the loop index stays valid.
        // Rank is checked only for worn items; package items are filtered by part and level alone,
        // so in AOYI mode a level 29 item is dropped.
        List<itemObject> remove_list = new List<itemObject>();

        for (int a = 0; a < my_euqip_list.Count; a++)
        {
            itemObject temp_io = my_euqip_list[a] as itemObject;

            Z_Equip_data equip_Data = temp_io.Data as Z_Equip_data;

            if (equip_Data.getPart() > 10 || equip_Data.getLevel() < min_equip_lv)
            {
                remove_list.Add(temp_io);
            }

        }

        foreach (itemObject io in remove_list)
        {
            my_euqip_list.Remove(io);
        }
    }

    /// <summary>
    /// 淬火贴片
    /// </summary>
    public void CuiHuoMoTie()
    {
        // Sends the selected equipment's propID with need_item_id, the material id last passed to
        // setBtnType.
        NetworkManager.getInstants().handCuiHuoMoTie(select_io.propID, need_item_id);
    }

    public void CuiHuoAoYi()
    {
        // Uses the material chosen through SelectAoYi, which has to be set before this runs.
        itemObject aoyi_select_io = left_info.cuihuo_aoyi_select_io;

        NetworkManager.getInstants().handCuiHuoAoYi(select_io.propID, aoyi_select_io.basicID);
    }

    /// <summary>
    /// 翱翼脱下
    /// </summary>
    public void TuiXiaBtn()
    {
        Z_Equip equip = (Z_Equip)select_io.Item;

        if (equip != null)
        {            
            // Cost and item id depend on getTiandiren. The values 1, 2 and 3 map to three
            // ClientConst amounts and item ids; any other value keeps a cost of 100 and item id 0.
            cost_diamond = 100;
            int temp_num = ClientConst.getInstants().getAoyi_tuixia_ren_diamond_num();
            int temp_num2 = ClientConst.getInstants().getAoyi_tuixia_di_diamond_num();
            int temp_num3 = ClientConst.getInstants().getAoyi_tuixia_tian_diamond_num();

            Taozhuang taozhuang = TaozhuangControl.getInstance().GetDataByID(equip.aoyi_tao_id);
            int item_id = 0;
            if (taozhuang.getTiandiren() == 1)
            {
                cost_diamond = temp_num;
                item_id = 910003;
            }
            else if (taozhuang.getTiandiren() == 2)
            {
                cost_diamond = temp_num2;
                item_id = 910004;
            }
            else if (taozhuang.getTiandiren() == 3)
            {
                cost_diamond = temp_num3;
                item_id = 920001;
            }
            string item_name = Z_Tools.GetGoodsNameByID(item_id, true);

            // The localized text carries the placeholders XX for the cost and YY for the item
            // name.
            string temp_str = Z_Tools.ui_chars_get("aoyituixiatipdes").Replace("XX", cost_diamond.ToString());
            temp_str = temp_str.Replace("YY", item_name);

            string title = Z_Tools.ui_chars_get("aoyituixiatiptitle");

            Z_BaseTip01.ShowBaseTip01(TuiXiaOKBtn, null, temp_str, title);
        }
    }

    public void TuiXiaOKBtn()
    {
        // Diamonds are checked against the cost from TuiXiaBtn. If there are too few, a tip and
        // the purchase panel open instead of the request being sent.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < cost_diamond)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzu"));
            G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
        }
        else
        {
            NetworkManager.getInstants().handTuiXiaAoYi(select_io.propID);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isUpdateCuihuoInfo)
        {
            // The list is rebuilt and select_io is looked up again by propID so it points at the
            // current itemObject; this requires select_io to be set.
            GetEquipList();

            select_io = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(select_io.propID);


            // Rows with the same propID receive the new object, since UpdateRightEquip is not
            // rerun here.
            for (int i = 0; i < equip_info_list.Count; i++)
            {
                Z_CuiHuo_EquipInfo info = (Z_CuiHuo_EquipInfo)equip_info_list[i];
                if (info.equip_io.propID.Equals(select_io.propID))
                {
                    info.equip_io = select_io;
                }
            }

            UpdateInfo(select_io);
            isUpdateCuihuoInfo = false;
        }


        if (isUpdateRightEquip)
        {
            UpdateRightEquip();
            isUpdateRightEquip = false;
        }

        // A scroll value of 0 hides the up arrow and 1 hides the down arrow; anything in between
        // shows both. SetActive is called only when the state changes.
        if (equip_info_list.Count > 3)
        {
            if (scroll_bar.scrollValue == 0)
            {
                if (up_jiantou.activeSelf)
                {
                    up_jiantou.SetActive(false);
                }
            }
            else
            {
                if (!up_jiantou.activeSelf)
                {
                    up_jiantou.SetActive(true);
                }
            }

            if (scroll_bar.scrollValue == 1)
            {
                if (down_jiantou.activeSelf)
                {
                    down_jiantou.SetActive(false);
                }
            }
            else
            {
                if (!down_jiantou.activeSelf)
                {
                    down_jiantou.SetActive(true);
                }
            }
        }
    }
}
