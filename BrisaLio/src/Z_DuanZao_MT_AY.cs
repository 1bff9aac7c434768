/*
 * Sub-panel for the MO_TIE_SHI and AO_YI types. It holds a right-hand list of items taken from the
 * item table by stuff type 20 or 19, a middle area showing the chosen item's materials, cost,
 * title and info lines, and a button that hands the selected job_data to the manager's DuanZao.
 * show rebuilds the list, picks a starting item (index 0, index 2 while guide step 49 is
 * unfinished, or the manager's remembered select_item_id) and calls UpdateMiddleInfo.
 * UpdateMiddleInfo also runs when a list entry is clicked and from Update through the static
 * isUpdateCaiLiaoItem flag, and recomputes isCanDaZao each time. Child objects are looked up by
 * indexed name, created only when missing, and reused.
 */
using System.Collections;
using UnityEngine;

public class Z_DuanZao_MT_AY : MonoBehaviour
{
    //管理类
    public Z_DuanZaoNew_Manager duanzao_manager;

    //右边物品的预设件
    public GameObject motie_itme_go;
    //右边物品表格
    public UITable table;
    //右边滚动框
    public UIScrollBar scroll_bar;
    //中间 标题
    public UILabel title_label;
    //下方 infoLabel 资源
    public GameObject info_label_res_go;
    //中间 infoLabel 列表
    public UITable info_label_table;
    //中间 花费item
    public UILabel cost_label;
    //中间 物品预设件
    public GameObject only_item_res_go;
    //中间 底部物品列表
    public Transform cailiao_tran;
    //右边上下箭头
    public GameObject up_jiantou;
    public GameObject down_jiantou;
    //打造按钮
    public UISprite dazao_bg_sp;
    public UILabel dazao_label;
    //左边或右边物品列表
    private ArrayList item_list = new ArrayList();
    //右边物品列表
    private ArrayList right_item_list = new ArrayList();
    //右边物品个数
    private int right_item_count = 0;
    //当前选中的数据数据
    private Z_Item_data select_item_data;
    //当前操作的job_data
    private SL_JobProduction_Data job_data;
    //是否可以打造
    private bool isCanDaZao = true;
    
    //是否需要更新磨貼拾的材料物品
    public static bool isUpdateCaiLiaoItem = false;
    void Start()
    {
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="duanzao_manager"></param>
	public void show(Z_DuanZaoNew_Manager duanzao_manager)
    {
        this.duanzao_manager = duanzao_manager;

        gameObject.SetActive(true);

        //右侧物品
        RightItems();

        //根据选中的刷新中间部分
        Z_Item_data item_data = item_list[0] as Z_Item_data;

        //如果没有完成新手指引第49步，那么默认是第三个物品
        if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(49))
        {
            // While guide step 49 is unfinished the default is the third entry, but a remembered
            // id found below still takes precedence.
            item_data = item_list[2] as Z_Item_data;
        }

        //默认激活一个
        int scroll_index = 0;
        //如果有记录，就选择那个
        if (duanzao_manager.select_item_id != 0)
        {
            // If the remembered id matches more than once, the last match wins; if it is absent,
            // the default item stays and scroll_index stays 0.
            for(int i = 0; i < item_list.Count; i++)
            {
                Z_Item_data test_item_data = item_list[i] as Z_Item_data;
                if (test_item_data.getID() == duanzao_manager.select_item_id)
                {
                    item_data = test_item_data;
                    scroll_index = i;
                }
            }

            //使用后清空，这样以后再打开就不是用记录，而是第一个物品了
            duanzao_manager.select_item_id = 0;
        }

        UpdateMiddleInfo(item_data);

        //决定滚动条的位置
        if(scroll_index > 4)
        {
            scroll_bar.scrollValue = 1f;
        }
        else
        {
            scroll_bar.scrollValue = 0f;
        }
    }

    //右侧物品
    public void RightItems()
    {
        //根据界面类型决定右侧物品
        if(duanzao_manager.dz_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.MO_TIE_SHI)
        {
            // Only these two types assign item_list; for any other type the previous list is kept.
            item_list = Z_Item_data_Control.getInstants().getItemListByStuffType(20);

        }
        else if(duanzao_manager.dz_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.AO_YI)
        {
            item_list = Z_Item_data_Control.getInstants().getItemListByStuffType(19);
        }

        //清空
        for (int i = 0; i < table.transform.childCount; i++)
        {
            // Every existing entry is hidden first, so entries beyond the new count stay hidden
            // once the loop re-enables the first Count of them.
            table.transform.GetChild(i).gameObject.SetActive(false);
        }

        right_item_count = item_list.Count;
        right_item_list.Clear();
        // With three or fewer entries the arrows are hidden here, and Update leaves them
        // untouched.
        if (right_item_count <= 3)
        {
            up_jiantou.SetActive(false);
            down_jiantou.SetActive(false);
        }

        //根据item信息生成右侧物品
        for (int i = 0; i < item_list.Count; i++)
        {
            // Entries are named MoTieItem00, MoTieItem01 and so on, so an entry from an earlier
            // build is reused and only missing ones are instantiated.
            Transform motie_item_tran = table.transform.FindChild("MoTieItem" + i.ToString("d2"));

            if (motie_item_tran == null)
            {
                GameObject motie_item_go = GameObject.Instantiate(motie_itme_go) as GameObject;
                motie_item_tran = motie_item_go.transform;
            }

            motie_item_tran.name = "MoTieItem" + i.ToString("d2");
            motie_item_tran.parent = table.transform;
            motie_item_tran.localPosition = Vector3.zero;
            motie_item_tran.localScale = Vector3.one;
            motie_item_tran.gameObject.SetActive(true);
            Z_DuanZao_MakeItem tx = motie_item_tran.GetComponent<Z_DuanZao_MakeItem>();

            Z_Item_data item_data = item_list[i] as Z_Item_data;

            tx.Init(item_data,this);

            // UpdateMiddleInfo walks right_item_list to move the selection highlight.
            right_item_list.Add(tx);
        }

        // Reposition lays the table out again after its children were toggled.
        table.Reposition();
    }

    /// <summary>
    /// 中间信息部分
    /// </summary>
    /// <param name="select_data">选择的数据</param>
    public void UpdateMiddleInfo(Z_Item_data select_data)
    {
        // A null selection leaves the middle area and isCanDaZao as they were.
        if(select_data == null)
        {
            return;
        }

        isCanDaZao = true;
        select_item_data = select_data;
        // job_data is looked up by the selected item's id, and it is also what DaZaoBtn later
        // sends.
        job_data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(select_data.getID());

        //中间部分材料
        int[] caiLiao = Z_Tools.SplitStringToIntArray(job_data.getJobpro_level());
        for (int i = 0; i < cailiao_tran.childCount; i++)
        {
            cailiao_tran.GetChild(i).gameObject.SetActive(false);
        }
        int max_cailiao_length = caiLiao.Length;
        int item_index = 0;
        for(int i = 0; i < max_cailiao_length; i += 2)
        {
            //物品id
            int item_id = caiLiao[i];
            //需求物品个数
            int need_item_num = caiLiao[i + 1];
            //Item_data数据类
            Z_Item_data item_data = Z_Item_data_Control.getInstants().getItemDataByID(item_id);

            // The name uses i, which steps by 2, so the slots are OnlyItem00, OnlyItem02,
            // OnlyItem04 and so on, while item_index places them at x = 0, 80, 160.
            Transform item_tran = cailiao_tran.FindChild("OnlyItem" + i.ToString("d2"));

            if (item_tran == null)
            {
                GameObject item_go = GameObject.Instantiate(only_item_res_go) as GameObject;
                item_tran = item_go.transform;
            }

            item_tran.name = "OnlyItem" + i.ToString("d2");
            item_tran.parent = cailiao_tran;
            item_tran.localPosition = new Vector3(item_index*80, 0, 0);
            item_tran.localScale = Vector3.one;
            item_tran.gameObject.SetActive(true);
            Z_OnlyItem only_item = item_tran.GetComponent<Z_OnlyItem>();
            //初始化物品数据
            itemObject item_o = new itemObject();
            item_o.NewItemObject(item_data, 2);
            only_item.isNeedName = false;
            only_item.Init(item_o, need_item_num, true);

            item_index++;
        }

        //查看材料是否充足
        Z_Player_Manager info = Z_Player_Manager.getInstants();
        int[] need_item = Z_Tools.SplitStringToIntArray(job_data.getJobpro_level());
        bool hasEnough = true;
        int hasNotEnouth_item_id = 0;
        int need_item_length = need_item.Length;
        // Any short material clears hasEnough, and hasNotEnouth_item_id keeps the last short id.
        for (int i = 0; i < need_item_length; i += 2)
        {
            int item_id = need_item[i];
            int item_num = need_item[i + 1];
            bool has_item = info.getPlayer_PackageInfo().hasItem(item_id, item_num, info);
            if (!has_item)
            {
                hasNotEnouth_item_id = item_id;
                hasEnough = false;
            }
        }
        // isCanDaZao starts true, and each later check (materials, bag space, then gold) can only
        // clear it.
        isCanDaZao = hasEnough;

        //查看包裹空间是否充足
        bool hasEnoughSpace = info.getPlayer_PackageInfo().hasEnoughSpace(job_data.getJobpro_id(), 1, info);
        if (!hasEnoughSpace)
        {
            isCanDaZao = false;
        }

        //微光，根据品阶确定是不是显示大，小匠艺
        string xian_str = string.Empty;
        // Only ids 910003, 910004 and 920001 get a title suffix: a colour tag chosen by the item's
        // rank, followed by a text key.
        if(select_data.getID() == 910003)
        {
            xian_str = Const.item_rank_colors[select_data.getRank()] + Z_Tools.ui_chars_get("chujiaoyi");
        }
        else if(select_data.getID() == 910004)
        {
            xian_str = Const.item_rank_colors[select_data.getRank()] + Z_Tools.ui_chars_get("zhongjiaoyi");
        }
        else if(select_data.getID() == 920001)
        {
            xian_str = Const.item_rank_colors[select_data.getRank()] + Z_Tools.ui_chars_get("gaojiaoyi");
        }

        //中间标题
        title_label.text = select_data.getName(true) + xian_str;

        //花费
        string cost_label_str1 = "[ffffff]";
        // The cost is shown white when gold covers the price and red otherwise; the trailing [-]
        // closes the colour tag.
        if(Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < job_data.getJobpro_price())
        {
            //铜币不足
            cost_label_str1 = "[ff0000]";
            isCanDaZao = false;
        }
        cost_label.text = cost_label_str1 + job_data.getJobpro_price() + "[-]";

        //中间下方信息Label
        ArrayList middle_infoLabel_str_list = new ArrayList();

        //如果是磨貼拾
        if(duanzao_manager.dz_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.MO_TIE_SHI)
        {
            // Lines are produced only when the first parsed value is 13. The second value fills
            // XX, and each later value fills YY in its own line, using text keys numbered from 01:
            // for example [13,5,2,3] gives key …01 with XX=5, YY=2 and key …02 with XX=5, YY=3.
            int[] caiOption = Z_Tools.SplitStringToIntArray(select_data.getEffect());
            //如果是类型13
            if (caiOption[0] == 13)
            {
                int prt = caiOption[1];

                int gemStoneTypeTotal = 0;
                for (int i = 2; i < caiOption.Length; i++)
                {
                    gemStoneTypeTotal++;
                    int grd = caiOption[i];

                    string info_str = Z_Tools.ui_chars_get("duanzaocuihuoitemtip" + gemStoneTypeTotal.ToString("d2"));

                    info_str = info_str.Replace("XX", prt.ToString());
                    info_str = info_str.Replace("YY", grd.ToString());

                    middle_infoLabel_str_list.Add(info_str);
                }
            }
        }
        //如果是奥义
        else if(duanzao_manager.dz_type == Z_DuanZaoNew_Manager.DUANZAO_TYPE.AO_YI)
        {
            string aoyiTip = string.Empty; //套装暗投效果
            int ci_level = 0;
            float tips_tx = 0f;

            ArrayList taozhuang_list = new ArrayList();
            // The three ids pass 1, 2 and 3 as the first argument; any other id leaves the list
            // empty, so both XX and YY show 0.
            if (select_data.getID() == 910003)
            {
                taozhuang_list = TaozhuangControl.getInstance().GetTaoZhuangListByTianDirenAndLv(1, 0);
            }
            else if (select_data.getID() == 910004)
            {
                taozhuang_list = TaozhuangControl.getInstance().GetTaoZhuangListByTianDirenAndLv(2, 0);
            }
            else if (select_data.getID() == 920001)
            {
                taozhuang_list = TaozhuangControl.getInstance().GetTaoZhuangListByTianDirenAndLv(3, 0);
            }

            if(taozhuang_list.Count > 0)
            {
                Taozhuang taozhuang = taozhuang_list[0] as Taozhuang;
                ci_level = taozhuang.getSiwei();
                // tips_tx is the first entry's getSiwei value × 100 × Const.fight_damage_xishu03,
                // printed below with one decimal place.
                tips_tx = ci_level * 100f * Const.fight_damage_xishu03;
            }

            aoyiTip = Z_Tools.ui_chars_get("aoyiaddnudestip").Replace("XX", ci_level.ToString());
            aoyiTip = aoyiTip.Replace("YY", tips_tx.ToString("f1"));

            middle_infoLabel_str_list.Add(aoyiTip);
            middle_infoLabel_str_list.Add(Z_Tools.ui_chars_get("aoyijiaogongdes"));
        }

        //加载infoLabel信息
        DesInfoLabel(middle_infoLabel_str_list);

        // The button is only greyed, not disabled, so DaZaoBtn still calls DuanZao, which repeats
        // the checks and shows a tip.
        if (isCanDaZao)
        {
            dazao_bg_sp.color = Color.white;
            dazao_label.color = Color.white;
            //可以打造时，更新新手指引
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "candazao");
        }
        else
        {
            dazao_bg_sp.color = Color.gray;
            dazao_label.color = Color.gray;
            //如果没有完成新手指引第49步，那么完成
            if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(49))
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(49);
            }
        }

        //右侧的选中
        for(int i = 0; i < right_item_list.Count; i++)
        {
            // Each entry compares its own item with the selection to set its highlight.
            Z_DuanZao_MakeItem mb_item = right_item_list[i] as Z_DuanZao_MakeItem;
            mb_item.Select(select_data);
        }
    }

    //infoLabel信息
    public void DesInfoLabel(ArrayList str_list)
    {
        // Uses the same hide-then-reuse pattern as the other lists, with children named
        // InfoLabel00, InfoLabel01 and so on.
        for (int i = 0; i < info_label_table.transform.childCount; i++)
        {
            info_label_table.transform.GetChild(i).gameObject.SetActive(false);
        }

        //根据文字信息生成信息Label
        for (int i = 0; i < str_list.Count; i++)
        {
            Transform info_label_tran = info_label_table.transform.FindChild("InfoLabel" + i.ToString("d2"));

            if (info_label_tran == null)
            {
                GameObject info_label_go = GameObject.Instantiate(info_label_res_go) as GameObject;
                info_label_tran = info_label_go.transform;
            }

            info_label_tran.name = "InfoLabel" + i.ToString("d2");
            info_label_tran.parent = info_label_table.transform;
            info_label_tran.localPosition = Vector3.zero;
            info_label_tran.localScale = Vector3.one;
            info_label_tran.gameObject.SetActive(true);
            Z_InfoLabel item = info_label_tran.GetComponent<Z_InfoLabel>();

            //初始化数据
            string label_str = (string)str_list[i];
            item.Init(label_str);
        }

        info_label_table.Reposition();
    }

    //打造按钮
    public void DaZaoBtn()
    {
        // Sends the job_data from the last UpdateMiddleInfo call, always as a non-ChuanCheng
        // request.
        duanzao_manager.DuanZao(job_data,false,string.Empty);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    void Update()
    {
        // The arrows follow the scroll bar: the up arrow is hidden at 0, the down arrow at 1, and
        // both are shown in between. SetActive is only called when the state actually changes.
        if(right_item_count > 3)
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

        //材料改变后，更新右边物品
        if (isUpdateCaiLiaoItem)
        {
            // Rebuilds the middle area for the current selection, so material counts and
            // isCanDaZao follow changes in the bag. The flag is static, so the first instance that
            // handles it clears it for all.
            UpdateMiddleInfo(select_item_data);

            isUpdateCaiLiaoItem = false;
        }
    }
}
