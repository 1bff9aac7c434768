/*
 * Drives the detail panel for one forging set: show loads the set's production entries, SetTaoInfo
 * builds a row for each entry that fits the player's profession, and UpdateMiddleInfo fills the
 * middle area for the selected equipment. That area shows the gold cost, the required materials, a
 * 3D preview and the forge button state. Rows call back into UpdateMiddleInfo when clicked, and
 * UpdateMiddleInfo in turn highlights the matching row. The material pass records one owned
 * equipment piece in chuancheng_equip_pid and chuancheng_equip_isEquip, which DaZaoBtn checks and
 * forwards to the forging call. Update keeps the scroll arrows in step with the scroll bar and
 * reapplies the current selection when the static refresh flag is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Z_DuanZao_ShenQi_Info : MonoBehaviour {


    public GameObject tao_info_res_go;
    public GameObject only_item_res_go;

    public UIScrollBar scroll_bar;
    public UITable equip_table;

    public Transform cailiao_tran;

    public Z_Tip_PopEquipMonoManager equip_mono_manager;


    public GameObject up_jiantou;
    public GameObject down_jiantou;



    public UISprite dazao_bg_sp;
    public UILabel dazao_label;

    public UILabel cost02_label;

    private int cost_gold;


    /// <summary>
    /// Production entries of the current set, fetched by set id and replaced on every show.
    /// </summary>
    private ArrayList tao_info_data_list = new ArrayList();

    private Z_DuanZao_ShenQi shenqi;
    /// <summary>
    /// Equipment data for the entries kept by SetTaoInfo's profession filter, in list order; index
    /// 0 is the default selection in show.
    /// </summary>
    private ArrayList equip_data_list = new ArrayList();

    /// <summary>
    /// Last selection passed to UpdateMiddleInfo, replayed by Update when the refresh flag is set.
    /// </summary>
    private Z_Equip_data select_equip_data;
    public SL_JobProduction_Data job_data;
    /// <summary>
    /// propID and Is_Equiped of the owned equipment picked as a material; reset to empty and 0 at
    /// the start of each UpdateMiddleInfo call.
    /// </summary>
    public string chuancheng_equip_pid;
    public int chuancheng_equip_isEquip;

    /// <summary>
    /// Static, so other code can request a refresh without a reference to this panel; Update
    /// consumes it on the next frame and clears it, so with several instances the first one to run
    /// clears it for all.
    /// </summary>
    public static bool isUpdateCaiLiaoItem = false;

    /// <summary>
    /// Row components created by SetTaoInfo, walked by UpdateMiddleInfo to move the highlight.
    /// </summary>
    private ArrayList right_item_list = new ArrayList();


    /// <summary>
    /// Turned false when gold or any material is short; decides the forge button's colors.
    /// </summary>
    private bool isCanDaZao;
	// Use this for initialization
	void Start () {
	
	}

    public void show(Z_DuanZao_ShenQi shenqi, int tao_id)
    {
        this.gameObject.SetActive(true);
        
        this.shenqi = shenqi;

        tao_info_data_list = SL_JobProduction_Data_Control.GetInstance().getDuanZaoDataByTaoId(tao_id);

        SetTaoInfo();


        // Selects the first kept entry by default; at least one entry must pass the profession
        // filter, since the list is indexed directly.
        UpdateMiddleInfo((Z_Equip_data) equip_data_list[0]);

        scroll_bar.scrollValue = 0;

    }

    public void SetTaoInfo()
    {
        // Hides every existing row first so rows left over from a larger set stay hidden; only
        // rows reused below are shown again.
        for (int i = 0; i < equip_table.transform.childCount; i++)
        {
            equip_table.transform.GetChild(i).gameObject.SetActive(false);
        }

        right_item_list.Clear();
        equip_data_list.Clear();
        for (int i = 0; i < tao_info_data_list.Count; i++)
        {
            SL_JobProduction_Data data = (SL_JobProduction_Data)tao_info_data_list[i];
            Z_Equip_data id_data = Z_Equip_data_Control.getInstants().getEquipDataByID(data.getJobpro_id());

            // Entries with profession 0 apply to everyone; the others are kept only for the
            // player's own profession.
            if (id_data.getProfession() != 0 && id_data.getProfession() != Z_Player_Manager.getInstants().getPlayeInfo().getProfession())
            {
                continue;
            }

            equip_data_list.Add(id_data);

            // Rows are reused by name, and the name uses the index in the full list, so filtered
            // entries leave gaps: keeping entries 0 and 2 gives TaoInfo00 and TaoInfo02.
            Transform t = equip_table.transform.FindChild("TaoInfo" + i.ToString("d2"));
            if (t == null)
            {
                GameObject n_item = Instantiate(tao_info_res_go) as GameObject;
                t = n_item.transform;
            }
            t.name = "TaoInfo" + i.ToString("d2");

            // Position and scale are reset after reparenting; equip_table.Reposition lays the rows
            // out at the end.
            t.parent = equip_table.transform;
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            t.gameObject.SetActive(true);

            Z_DuanZao_ShenQi_InfoTao t_tao = t.GetComponent<Z_DuanZao_ShenQi_InfoTao>();

            t_tao.Init(id_data, this);
            right_item_list.Add(t_tao);
        }


        equip_table.Reposition();
    }

    public void UpdateMiddleInfo(Z_Equip_data select_data)
    {
        if (select_data == null)
        {
            return;
        }
        // Starts as true; the gold and material checks below can only turn it off.
        isCanDaZao = true;
        select_equip_data = select_data;
        chuancheng_equip_pid = "";
        chuancheng_equip_isEquip = 0;
        job_data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(select_data.getID());

        // Jobpro_level holds pairs, an item id followed by its amount, so element i is an id and
        // element i + 1 its amount.
        int[] cailiao = Z_Tools.SplitStringToIntArray(job_data.getJobpro_level());

        cost_gold = job_data.getJobpro_price();
        string cost_color = "[ffffff]";
        // NGUI color tags: red when the player's gold is below the price, white otherwise; [-]
        // closes the color.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < cost_gold)
        {
            cost_color = "[ff0000]";
            isCanDaZao = false;
        }

        cost02_label.text = cost_color + cost_gold + "[-]";

        for (int i = 0; i < cailiao_tran.childCount; i++)
        {
            cailiao_tran.GetChild(i).gameObject.SetActive(false);
        }

        int index = 0;
        for (int i = 0; i < cailiao.Length; i += 2)
        {
            // Slot names follow the array index, which steps by 2, while index counts slots: the
            // second material is named OnlyItem02 and sits at x = 80.
            Transform t = cailiao_tran.FindChild("OnlyItem" + i.ToString("d2"));
            if (t == null)
            {
                GameObject n_item = Instantiate(only_item_res_go) as GameObject;
                t = n_item.transform;
            }
            t.name = "OnlyItem" + i.ToString("d2");

            t.parent = cailiao_tran;
            t.localPosition = new Vector3(index * 80, 0, 0);
            t.localScale = Vector3.one;
            t.gameObject.SetActive(true);


            Z_OnlyItem only_item = t.GetComponent<Z_OnlyItem>();

            itemObject first_item_o = null;
            int basicID = cailiao[i];
            // Only type 1 ids are looked up among owned items; for these, one owned piece is
            // picked for display and for forging.
            int id_type = Player_ItemInfo.getItemType(basicID);
            if ( id_type == 1)
            {
                List<itemObject> temp_item_o = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectsByBasicID(basicID);

                if (temp_item_o.Count > 0)
                {
                    // Preference order over the owned pieces: an equipped one, then one with
                    // entries in its groove soul list, then one with an enhanced level above 0,
                    // else the first.
                    for (int item_index = 0; item_index < temp_item_o.Count; item_index++)
                    {
                        Z_Equip equip = (Z_Equip)temp_item_o[item_index].Item;
                        if (equip.Is_Equiped > 0)
                        {
                            first_item_o = temp_item_o[item_index];
                            break;
                        }
                    }

                    if (first_item_o == null)
                    {
                        for (int item_index = 0; item_index < temp_item_o.Count; item_index++)
                        {
                            Z_Equip equip = (Z_Equip)temp_item_o[item_index].Item;

                            if (equip.GetGroove_Soul_List().Count > 0)
                            {
                                first_item_o = temp_item_o[item_index];
                                break;
                            }
                        }
                    }
                    
                    if(first_item_o == null)
                    {
                        for (int item_index = 0; item_index < temp_item_o.Count; item_index++)
                        {
                            Z_Equip equip = (Z_Equip)temp_item_o[item_index].Item;

                            if (equip.EnhancedLevel > 0)
                            {
                                first_item_o = temp_item_o[item_index];
                                break;
                            }
                        }
                    }

                    if (first_item_o== null)
                    {
                        first_item_o = temp_item_o[0];
                    }


                    

                    if (first_item_o != null)
                    {
                        // Remembered for DaZaoBtn; when no type-1 material is found these stay
                        // at the values set at the start of this call.
                        chuancheng_equip_pid = first_item_o.propID;
                        // With several type 1 materials, each one overwrites these fields, so the
                        // last one in the array wins.
                        Z_Equip equip = (Z_Equip)first_item_o.Item;
                        chuancheng_equip_isEquip = equip.Is_Equiped;
                    }
                }
            }
            

            // Materials that are not owned, or not type 1, are shown from a new itemObject built
            // from the id alone.
            if (first_item_o == null)
            {
                first_item_o = new itemObject();
                first_item_o.NewItemObject(basicID);
            }



            
            int star_level = cailiao[i + 1];

            only_item.isNeedName = false;
            only_item.Init(first_item_o, star_level, true);


            index++;
        }


        int part = select_data.getPart();

        // The player's equip array is indexed by part and holds the guid of the worn piece; its
        // item object goes to the preview along with the selected equipment's id.
        string guid = Z_Player_Manager.getInstants().getPlayeInfo().equip[part];

        itemObject target_itemObject = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(guid);

        equip_mono_manager.show((int)Z_Const.JPLAYER_USE3D_MUDE.TANCHUANG_3D_MUDE_E_PACKAGEPANE, select_data.getID().ToString(),false, false,
   null,target_itemObject, null);

        // Each row compares itself with select_data, which highlights the clicked row and clears
        // the rest.
        for (int i = 0; i < right_item_list.Count; i++)
        {
            Z_DuanZao_ShenQi_InfoTao right_item = right_item_list[i] as Z_DuanZao_ShenQi_InfoTao;

            right_item.Select(select_data);

        }


        Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
        bool isCanAdd = player_manager.getPlayer_PackageInfo().hasEnoughSpace(job_data.getJobpro_id(), 1, player_manager);

        

            int[] showitemNum_int = Z_Tools.SplitStringToIntArray(job_data.getJobpro_level());

            bool needShow = true;
            int noItemTemplate_id = 0;

            // Second pass over the same pairs: any material whose package count is below its
            // amount sets needShow to false, e.g. needing 3 while holding 2 greys the button.
            for (int j = 0; j < showitemNum_int.Length; j += 2)
            {
                int itemtemid = showitemNum_int[j];

                //需要的数量

                    int itemTotail = showitemNum_int[j + 1];
                    //所有数量
                    int packageItemNum = player_manager.getPlayer_PackageInfo().getItemNum(itemtemid, player_manager);

                    if (packageItemNum < itemTotail)
                    {
                        noItemTemplate_id = itemtemid;
                        needShow = false;
                    }

            }

            isCanDaZao = isCanDaZao && needShow;

        


        // Only the colors of the button sprite and label change here.
        if (isCanDaZao)
        {
            dazao_bg_sp.color = Color.white;
            dazao_label.color = Color.white;
        }
        else
        {
            dazao_bg_sp.color = Color.gray;
            dazao_label.color = Color.gray;
        }

    }



    /// <summary>
    /// Refuses with a tip when the picked material piece has Is_Equiped of 1; otherwise forwards
    /// the production entry and that piece's propID, which is empty when none was picked, to the
    /// owning panel's forging manager.
    /// </summary>
    void DaZaoBtn()
    {

        if (chuancheng_equip_isEquip == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duanzaoshenqinoequiptip"), 0f, false);
            return;
        }
        shenqi.duanzao_manager.DuanZao(job_data, true, chuancheng_equip_pid);

    }


    public void hide()
    {
        this.gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () 
    {
        // The up arrow shows only when scrolled away from the top (0), the down arrow only when
        // away from the bottom (1); the activeSelf checks avoid calling SetActive every frame.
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


        // Rebuilds cost, materials and button state from current player data for the stored
        // selection.
        if (isUpdateCaiLiaoItem)
        {
            UpdateMiddleInfo(select_equip_data);
            isUpdateCaiLiaoItem = false;
        }


	}
}
