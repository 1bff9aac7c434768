/*
 * Builds one VIP level's page: its number sprite, a numbered list of that level's perks, its gift
 * bundle items and a claim button. Init looks up the level's data, shows the page only if it is
 * the level being viewed, then fills both tables from prefab copies. UpdateLingQuBtn and lingqu
 * use the player's VIP level and claim record to decide the button's look and whether a claim
 * request is sent.
 */
using UnityEngine;
using System.Collections;

public class Z_Store_VipInfo : MonoBehaviour {

    public UITable info_table;//表格
    public UISprite vip_nb_sp;//数字精灵

    public UITable libao_table;//礼包表格
    public GameObject lingqu_btn_go;//领取按钮
    public UISprite lingqu_btn_sp;//领取按钮精灵
    public UISprite lingqu_btn_sp_bg;//领取按钮精灵背景

    private GameObject vip_info_label_go;//信息条目
    private GameObject vip_libao_item_go;//礼包预设文件

    private bool isLingQued = false;//是否领取
    private bool isCanLingQu = false;//是否可以领取

    private int this_vip_num = 0;//记录自己
    private Vip vip_data;//Vip数据

    private int current_vip_num = 0;//记录当前vip等级

    private Transform myTransform;
    public GameObject lingqu_eff_go;

    void Start() {
    }

    //显示
    public void show() {
        gameObject.SetActive(true);
    }

    //不显示
    public void hide() {
        gameObject.SetActive(false);
    }

    //更新显示隐藏状态
    public void UpdateShowHide(int current_vip) {
        // The page is visible only when the viewed level equals this page's level.
        if (current_vip == vip_data.getViplv()) {
            show();
        } else {
            hide();
        }
    }

    int my_vip = 0;//自己的vip等级

    //预设初始化
    public void Init(int current_vip, int vip_num, int max_vip) {

        myTransform = transform;

        this_vip_num = vip_num;//记录自己的记录等级

        vip_data = VipControl.getInstance().getVipByVipNum(this_vip_num);//Vip

        // With no data for this level, Init stops before any lists or buttons are built, and
        // lingqu also refuses to claim.
        if(vip_data==null)
        {
            return;
        }

        current_vip_num = current_vip;

        my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();

        UpdateShowHide(current_vip_num);

        //防止重复加载很多遍
        if (vip_info_label_go == null) {
            vip_info_label_go = Z_Tools.LoadResourcesPrefab("UI/Store/store_vip_info_label");
            vip_libao_item_go = Z_Tools.LoadResourcesPrefab("UI/Store/store_vip_libao_item");
        }
        //数字精灵
        vip_nb_sp.spriteName = "vip_nb_" + vip_num.ToString("d2");


        ArrayList field_list = vip_data.getFunctionsList();

        ArrayList spList = new ArrayList();
        //vip奖金
        string JJ_name = Z_Tools.ui_chars_get("vipjiangjin").Replace("XX", vip_data.getVipjiangjin() + "");
        // The bonus line always comes first and is never marked as new.
        spList.Add(0 + ";" + JJ_name);

        // Perk n is the field at index n - 1. A zero field means no perk and adds no line. The
        // perk whose number matches getMingxing is skipped. Perks 1, 2, 20 and 21 show fixed text,
        // the listed numbers put the value in place of "XX", perk 19 appends a goods name looked
        // up by the value, and the rest append the value.
        for (int i = 0; i < field_list.Count; i++) {
            int field = (int)field_list[i];
            int num = i + 1;
            string str_field = string.Empty;
            int isNew = 0;
            if (field != 0) {
                if (num == int.Parse(vip_data.getMingxing())) {
                    continue;
                }
                if (num == 1 || num == 2 || num == 20 || num == 21)
                {
                    str_field = Z_Tools.ui_chars_get("vipfunction" + num.ToString("d2"));
                }
                else if (num == 3 || num == 5 || num == 9 || num == 13 || num == 15 || num == 16 || num==17 || num==18 || num ==22 ||num == 23) {
                    str_field = Z_Tools.ui_chars_get("vipfunction" + num.ToString("d2")).Replace("XX", field + "");
                }
                else if (num == 19) {
                    str_field = Z_Tools.ui_chars_get("vipfunction" + num.ToString("d2")) + Z_Tools.GetGoodsNameByID(field, true);
                }
                else {
                    str_field = Z_Tools.ui_chars_get("vipfunction" + num.ToString("d2")) + field;
                }
            }

            if (!str_field.Equals(string.Empty)) {
                isNew = vip_data.IsNewInfo(num);
                spList.Add(isNew + ";" + str_field);
            }
            
        }

        for (int i = 0; i < spList.Count; i++) {
            // Each entry built above is split back into its new-flag and its text.
            string[] temp = Z_Tools.SplitStringToArray((string)spList[i]);
            int isNewInfo = int.Parse(temp[0]);
            string info = temp[1];

            GameObject vip_info_label_temp_go = (GameObject)Instantiate(vip_info_label_go);
            vip_info_label_temp_go.name = "vip_info_" + i.ToString("d2");
            vip_info_label_temp_go.transform.parent = info_table.transform;
            vip_info_label_temp_go.transform.localPosition = Vector3.zero;
            vip_info_label_temp_go.transform.localScale = Vector3.one;
            Z_Store_VIP_InfoLabel info_label = vip_info_label_temp_go.GetComponent<Z_Store_VIP_InfoLabel>();

            int j = i + 1;
            // Lines are numbered from 1 in list order, e.g. "1 , " followed by the bonus text.
            info_label.Init(j + " , " + info, isNewInfo, true);
        }

        info_table.Reposition();


        //礼包
        int[] vip_libao = Z_Tools.SplitStringToIntArray(vip_data.getViplibao());

        // The bundle string is read as id, count pairs, so index i is an id and i + 1 its count.
        for (int i = 0; i < vip_libao.Length;i+=2 ) {
            int id = vip_libao[i];
            int num = vip_libao[i + 1];

            GameObject item_go = (GameObject)Instantiate(vip_libao_item_go);
            item_go.name = "vip_item_" + id;
            item_go.transform.parent = libao_table.transform;
            item_go.transform.localPosition = Vector3.zero;
            item_go.transform.localScale = Vector3.one;
            Z_Store_VIP_Item vip_item = item_go.GetComponent<Z_Store_VIP_Item>();
            vip_item.Init(id, num);
        }

        libao_table.Reposition();

        UpdateLingQuBtn();

        

    }

    public void UpdateLingQuBtn() {
        my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();

        // A page can be claimed once the player's VIP level reaches this page's level.
        if (my_vip >= this_vip_num) {
            isCanLingQu = true;
        }

        lingqu_eff_go.SetActive(false);

        isLingQued = Z_Player_Manager.getInstants().getPlayeInfo().isLingQuedVipLibao(this_vip_num);
        // A claimable page turns white and shows either the claimed sprite or the claim sprite
        // with its effect; an unclaimable page is greyed.
        if (isCanLingQu) {
            lingqu_btn_sp.color = Color.white;
            lingqu_btn_sp_bg.color = Color.white;
            if (isLingQued) {
                lingqu_btn_sp.spriteName = "vip_yiling";
               
            } else {
                lingqu_btn_sp.spriteName = "vip_lingqu";
                lingqu_eff_go.SetActive(true);
            }
        } else {
            lingqu_btn_sp.color = Color.gray;
            lingqu_btn_sp_bg.color = Color.gray;
        }

    }

    public void lingqu() {

        // A request is sent only for an unclaimed, reachable level whose bundle fits in the bag;
        // otherwise a bag-space tip is shown.
        if (!isLingQued && isCanLingQu && vip_data != null) {
            int[] vip_libao = Z_Tools.SplitStringToIntArray(vip_data.getViplibao());
            // An empty bundle cannot be claimed.
            bool canLQ = vip_libao.Length > 0;
            for (int i = 0; i < vip_libao.Length; i += 2) {
                int id = vip_libao[i];
                int num = vip_libao[i + 1];

                // Only ids above 100 are checked for bag space. canLQ stays true only while
                // every pair so far fits.
                if (id > 100 && canLQ) {
                    canLQ = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(id, num, Z_Player_Manager.getInstants());
                }
            }

            if (canLQ) {
                NetworkManager.getInstants().PlayerVipReward(this_vip_num);
            } else {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
            }
        }
    }
}
