/*
 * Builds and refreshes a player's overhead nameplate: name, VIP digits, arena rank badge, guild
 * line and stacked titles. Either UpdateName overload copies display data from a show-info record
 * or from a player manager. UpdateMyName then finds the child widgets on first use and runs
 * SetGongHui, SetNamePkVip and SetChengHao. SetNamePkVipPos lays out one of two faces and flips
 * name_pk_vip_show_type. Update drives a squash-and-swap animation that alternates the name with
 * the rank badge every few seconds. It also copies a depth taken from the actor's z position onto
 * the sprites and title items each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_Player_UpName : MonoBehaviour {


    string user_name = string.Empty;
    int sex;
    int arena_lv;
    bool isJiHuo_doushi;
    string doushi_pkbg = string.Empty;
    int vip_lv;
    int profession;
    List<int> equip_chenghao_list = new List<int>();
    string gonghui_name = string.Empty;
    string gonghui_id = string.Empty;
    bool is_same_gonghui_with_player;

    /// <summary>
    /// Starts at -1 until an UpdateName overload fills it. It is passed to every title item.
    /// </summary>
    int combo_max_num = -1;

    Z_Player_Manager player_manager;
    public bool isNeedChengHao = false;

    Transform myTransform;
    public Transform name_tran;
    Transform name_pk_vip_tran;
    Transform name_pos_tran;
    UILabel name_label;
    Transform vip_tran;
    UISprite vip_wz_sp;
    UISprite vip_01_sp;
    UISprite vip_02_sp;

    Transform pk_tran;
    UISprite pk_lv_wz;
    UISprite pk_num_wz;

        
    Transform chenghao_tran;
    Transform chenghao_scale_tran;
    List<Z_Player_UpName_Chenghao> chenghao_list = new List<Z_Player_UpName_Chenghao>();

    Transform gonghui_tran;
    UILabel gonghui_label;

    bool isUpdateMyName;

    /// <summary>
    /// Widths in UI units used for centering: one VIP digit, two VIP digits, and the rank badge.
    /// </summary>
    int vip1_w = 44;
    int vip12_w = 55;
    int pk_w = 74;
    int name_w=0;

    /// <summary>
    /// Seconds since the last face swap; see UpdateNamePkVipPos.
    /// </summary>
    float update_name_pk_vip_time=0;
    /// <summary>
    /// Animation phase: 0 shrinking, 1 swapping contents, 2 growing back.
    /// </summary>
    int name_pk_vip_ani_inedx = 0;

    /// <summary>
    /// Face laid out by the next SetNamePkVipPos call: 0 shows name and VIP, 1 shows the rank
    /// badge.
    /// </summary>
    int name_pk_vip_show_type = 0;

    // Use this for initialization
    void Start()
    {

    }

    public void HideName() {
        if (name_tran!=null) {
            name_tran.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the plate for another player from a show-info record, and titles are always requested.
    /// player_manager is not set here, so Update will not react to guild changes for this plate.
    /// </summary>
    public void UpdateName(C_Player_showInfo player_showInfo) {
        sex = player_showInfo.getSex();
        user_name = player_showInfo.getM_username(true);
        arena_lv = player_showInfo.getAreanLv();
        vip_lv = player_showInfo.getVipLevel();
        profession = player_showInfo.getM_profession();
        equip_chenghao_list = player_showInfo.equip_chenghao_list;
        // For example, a record with combo_max_num 0 passes 600 to the titles, and any other value
        // passes through unchanged.
        if (player_showInfo.combo_max_num == 0) {
            combo_max_num = 600;
        } else {
            combo_max_num = player_showInfo.combo_max_num;
        }
        
        isNeedChengHao = true;

        name_pk_vip_show_type = 0;

        gonghui_name = player_showInfo.getGonghui_name();
        gonghui_id = player_showInfo.getGonghui_id();
        is_same_gonghui_with_player = isSameGongHuiWithPlayer(gonghui_id);

        UpdateMyName();
    }

    /// <summary>
    /// Fills the plate from a player manager and keeps it, so Update can redraw on guild changes.
    /// equip_chenghao_list keeps its previous value when the manager has no title manager.
    /// </summary>
    public void UpdateName(Z_Player_Manager player_manager, bool isNeedChenghao = true)
    {
        isNeedChengHao = isNeedChenghao;

        this.player_manager = player_manager;
        sex = player_manager.getPlayeInfo().getSex();
        user_name = player_manager.getPlayeInfo().getName(true);
        arena_lv = player_manager.getPlayeInfo().getAreanLv();
        vip_lv = player_manager.GetVIPManager().GetVipNum();
        profession = player_manager.getPlayeInfo().getProfession();
        combo_max_num = player_manager.getPlayeInfo().getCombo_max_num();
        if(player_manager.GetChengHaoManager() != null)
        {
            equip_chenghao_list = player_manager.GetChengHaoManager().equip_chenghao_list;
        }
        
        name_pk_vip_show_type = 0;

        // No guild clears both name and id, which hides the guild line in SetGongHui.
        if (player_manager.getplayerguild() != null && player_manager.getplayerguild().GetIsHaveGuild()) {
            gonghui_name = player_manager.getplayerguild().GetGuild().getGuildName();
            gonghui_id = player_manager.getplayerguild().GetGuild().getGuildId();
        } else {
            gonghui_name = string.Empty;
            gonghui_id = string.Empty;
        }

        is_same_gonghui_with_player = isSameGongHuiWithPlayer(gonghui_id);
        UpdateMyName();
        
    }

    /// <summary>
    /// Compares against the local player singleton's guild, not the manager passed to UpdateName.
    /// Returns false whenever the local player has no guild.
    /// </summary>
    public bool isSameGongHuiWithPlayer(string gonghui_id_str) {
        if (Z_Player_Manager.getInstants().getplayerguild() != null
            && Z_Player_Manager.getInstants().getplayerguild().GetIsHaveGuild()) {
                if (gonghui_id_str.Equals(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getGuildId())) {
                    return true;
                }
        }
        return false;
    }

    void UpdateMyName()
    {
        if (myTransform == null)
            myTransform = base.transform;

        // Child lookup runs only once. The paths below must exist under this object, or the
        // GetComponent calls fail on a null transform.
        if (name_tran == null)
        {
            name_tran = base.transform.FindChild("Name");
            name_tran.gameObject.SetActive(true);

            name_pk_vip_tran = name_tran.FindChild("name_pk_vip");
            name_pos_tran = name_tran.FindChild("name_pk_vip/Pos");

            name_label = name_tran.FindChild("name_pk_vip/Pos/name_label").GetComponent<UILabel>();
                       
            pk_tran = name_tran.FindChild("name_pk_vip/Pos/pk");
            pk_num_wz = pk_tran.FindChild("pk_scale/pk_num").GetComponent<UISprite>();
            pk_lv_wz = pk_tran.FindChild("pk_scale/pk_lv").GetComponent<UISprite>();

            vip_tran = name_tran.FindChild("name_pk_vip/Pos/vip");
            vip_wz_sp = vip_tran.FindChild("scale/vip_wz").GetComponent<UISprite>();
            vip_01_sp = vip_tran.FindChild("scale/vip_01").GetComponent<UISprite>();
            vip_02_sp = vip_tran.FindChild("scale/vip_02").GetComponent<UISprite>();


            chenghao_tran = name_tran.FindChild("chenghao");
            chenghao_scale_tran = name_tran.FindChild("chenghao/scale");

            gonghui_tran = name_tran.FindChild("GongHui");
            gonghui_label = name_tran.FindChild("GongHui/gonghui_name").GetComponent<UILabel>();

            name_label.color = Color.white;
                        
            isUpdateMyName = true;

            name_pk_vip_tran.gameObject.SetActive(true);
            pk_tran.gameObject.SetActive(true);
        }

        // Runs on every call, so new data replaces what the plate showed before.
        SetGongHui();
        SetNamePkVip();
        SetChengHao();

        isUpdateMyName = false;
    }

    public void SetGongHui() {
        if (string.IsNullOrEmpty(gonghui_name)) {
            gonghui_tran.gameObject.SetActive(false);
        } else {
            // The [rrggbb] prefix and closing [-] are NGUI color tags. The local player's guild
            // gets one color, any other guild the other, and the name is wrapped in angle
            // brackets.
            string color = "[37de2b]"; 
            if (is_same_gonghui_with_player) {
                color = "[37de2b]";
            } else {
                color = "[fdfe03]";
            }
            gonghui_tran.gameObject.SetActive(true);
            gonghui_label.text = color+"<" + gonghui_name + ">[-]";
        }
    }
        
    /// <summary>
    /// Skipped entirely when titles are not wanted, which leaves earlier title items as they were.
    /// Titles are visible only in city levels but are still rebuilt elsewhere.
    /// </summary>
    public void SetChengHao() {
        if (!isNeedChengHao) {
            return;
        }
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY) {
            chenghao_tran.gameObject.SetActive(true);
        } else {
            chenghao_tran.gameObject.SetActive(false);
        }
        chenghao_list.Clear();

        // Every existing title child is hidden first, so children left over from a longer earlier
        // list stay hidden.
        for (int i = 0; i <chenghao_scale_tran.childCount ; i++) {
            chenghao_scale_tran.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < equip_chenghao_list.Count; i++) {
            // Children are reused by the name chenghao_NN and created from a prefab only when
            // missing, then stacked 75 units apart. With two titles, chenghao_00 sits at y 0 and
            // chenghao_01 at y 75.
            Transform chenghao_child = chenghao_scale_tran.FindChild("chenghao_" + i.ToString("d2"));
            if (chenghao_child == null) {
                GameObject item_object = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Actor/chenghao")) as GameObject;
                chenghao_child = item_object.transform;
            }

            chenghao_child.gameObject.SetActive(true);
            chenghao_child.name = "chenghao_" + i.ToString("d2");
            chenghao_child.parent = chenghao_scale_tran;
            chenghao_child.localEulerAngles = Vector3.zero;
            chenghao_child.localScale = Vector3.one;
            chenghao_child.localPosition = new Vector3(0, 75 * i, 0);

            int chenghao_id = equip_chenghao_list[i];
            Z_Player_UpName_Chenghao item = chenghao_child.GetComponent<Z_Player_UpName_Chenghao>();
            item.Init(chenghao_id, combo_max_num);
            // chenghao_list holds only the items shown now, and Update uses it for depth.
            chenghao_list.Add(item);
        }
    }

    /// <summary>
    /// Fills the contents of both faces, then leaves the layout to SetNamePkVipPos.
    /// </summary>
    public void SetNamePkVip() {
        name_label.text = user_name;

        // Arena levels of 1 or below are treated as 2, and the badge sprite suffix is the level
        // minus 1 in two digits. Levels 0 or 1 give pk_ch_01, and level 7 gives pk_ch_06.
        int full_lv = arena_lv;
        if (full_lv <= 1) {
            full_lv = 2;
        }
        string pk_lv_str = "pk_ch_" + (full_lv-1).ToString("d2");
        string pk_num_str = string.Empty;

        pk_lv_wz.transform.localPosition = Vector3.zero;
        pk_lv_wz.transform.localScale = new Vector3(260, 55, 1);
        pk_lv_wz.spriteName = pk_lv_str;
        int pk_num = full_lv % 5;
        if (pk_num == 0) pk_num=5;
        pk_num_wz.gameObject.SetActive(false);

        pk_tran.gameObject.SetActive(true);

        // Each VIP digit maps to one sprite. VIP 12 gives vip_1 and vip_2, while VIP 5 gives vip_5
        // and disables the second sprite. Only the first two digits are read.
        string vip_num_str = vip_lv.ToString();

        if (vip_lv >= 10) {
            vip_01_sp.spriteName = "vip_" + vip_num_str.Substring(0, 1);
            vip_02_sp.spriteName = "vip_" + vip_num_str.Substring(1, 1);
            vip_02_sp.enabled = true;
        } else {
            vip_01_sp.spriteName = "vip_" + vip_num_str.Substring(0, 1);
            vip_02_sp.enabled = false;
        }

        SetNamePkVipPos();
    }

    /// <summary>
    /// Lays out the current face, then flips name_pk_vip_show_type so the next call shows the other
    /// face.
    /// </summary>
    public void SetNamePkVipPos() {
        if (vip_lv > 0) {
            vip_tran.gameObject.SetActive(true);
            // With VIP, the name is left-aligned after the VIP sprites, and the row is centered by
            // shifting Pos left by half its width. One VIP digit (44) plus a 100-wide name gives x
            // = -72.
            int name_pkvip_w = vip1_w;
            name_label.pivot = UIWidget.Pivot.Left;
            if (vip_lv >= 10) {
                name_pkvip_w = vip12_w;
                name_label.transform.localPosition = new Vector3(61, 0, 0);
                pk_tran.localPosition = new Vector3(0, 0, 0);
            } else {
                name_pkvip_w = vip1_w;
                name_label.transform.localPosition = new Vector3(50, 0, 0);
                pk_tran.localPosition = new Vector3(0, 0, 0);
            }

            if (name_pk_vip_show_type == 0) {
                int name_label_width = Z_Tools.GetLabelTextLength(name_label);
                int total_w = name_pkvip_w + name_label_width;
                name_pos_tran.localPosition = new Vector3(-total_w / 2, name_pos_tran.localPosition.y, name_pos_tran.localPosition.z);
            } else if (name_pk_vip_show_type == 1) {
                int total_w = name_pkvip_w + pk_w;
                name_pos_tran.localPosition = new Vector3(-total_w / 2, name_pos_tran.localPosition.y, name_pos_tran.localPosition.z);     
            }

        } else {
            name_label.pivot = UIWidget.Pivot.Center;
            name_label.transform.localPosition = Vector3.zero;
            pk_tran.localPosition = Vector3.zero;

            vip_tran.gameObject.SetActive(false);
            name_pos_tran.localPosition = new Vector3(0, name_pos_tran.localPosition.y, name_pos_tran.localPosition.z);
        }

        // Vertical offset is 0 without a guild line. With a guild line it is 14, or 8 for the CK
        // and MX professions.
        if (string.IsNullOrEmpty(gonghui_name)) {
            name_pos_tran.localPosition = new Vector3(name_pos_tran.localPosition.x, 0, name_pos_tran.localPosition.z);
        } else {
            int gonghui_y = 14;
            if (profession == Const.PLAYER_KIND_CK) {
                gonghui_y = 8;
            } else if (profession == Const.PLAYER_KIND_XSS) {
                gonghui_y = 14;
            } else if (profession == Const.PLAYER_KIND_MX) {
                gonghui_y = 8;
            }
            name_pos_tran.localPosition = new Vector3(name_pos_tran.localPosition.x, gonghui_y, name_pos_tran.localPosition.z);
        }

        // Face 0 shows the name, plus VIP when set, and hides the badge. Face 1 hides name and
        // VIP, shows the badge and sets Pos x to 0.
        if (name_pk_vip_show_type == 0) {
            name_label.gameObject.SetActive(true);
            pk_tran.gameObject.SetActive(false);
            name_pk_vip_show_type = 1;
            
        } else if (name_pk_vip_show_type == 1) {
            vip_tran.gameObject.SetActive(false);
            name_label.gameObject.SetActive(false);
            pk_tran.gameObject.SetActive(true);
            name_pk_vip_show_type = 0;
            name_pos_tran.localPosition = new Vector3(0, name_pos_tran.localPosition.y, name_pos_tran.localPosition.z);
        }
    }

    /// <summary>
    /// Update calls this every frame. After more than 5 seconds, and only for arena levels above 1,
    /// the row squashes vertically toward 0.01 at 5 units per second. Once its height is at most
    /// 0.02, the face is swapped through SetNamePkVipPos, and the row grows back to 1, which
    /// restarts the timer. Plates at arena level 1 or below keep the name face.
    /// </summary>
    public void UpdateNamePkVipPos() {
        update_name_pk_vip_time += Time.deltaTime;

        if (update_name_pk_vip_time > 5f && arena_lv>1) {
            if (name_pk_vip_ani_inedx == 0) {
                name_pk_vip_tran.localScale = Vector3.MoveTowards(name_pk_vip_tran.localScale, new Vector3(1f, 0.01f, 1f), 5f * Time.deltaTime);
                if (name_pk_vip_tran.localScale.y <= 0.02f) {
                    name_pk_vip_ani_inedx = 1;
                }
            } else if (name_pk_vip_ani_inedx == 1) {
                SetNamePkVipPos();
                name_pk_vip_ani_inedx = 2;
            } else if (name_pk_vip_ani_inedx == 2) {
                name_pk_vip_tran.localScale = Vector3.MoveTowards(name_pk_vip_tran.localScale, Vector3.one, 5f * Time.deltaTime);
                if (name_pk_vip_tran.localScale.y >= 1f) {
                    name_pk_vip_ani_inedx = 0;
                    update_name_pk_vip_time = 0;
                }

            } 
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        if (name_pk_vip_tran != null) {
            UpdateNamePkVipPos();
        }

        if (myTransform != null && vip_wz_sp != null) {
            // Depth is the negated local z truncated to an int; for example z = -3.7 gives depth
            // 3.
            int depth = -(int)myTransform.localPosition.z;
            for (int i = 0; i < chenghao_list.Count; i++) {
                chenghao_list[i].UpdateDepth(depth);
            }
            
            vip_wz_sp.depth=depth;
            vip_01_sp.depth=depth;
            vip_02_sp.depth = depth;
            pk_lv_wz.depth=depth;
            pk_num_wz.depth = depth;
        }

        // The player manager raises isUpdateGuild to ask for a full refresh, which is cleared here
        // after the redraw. This happens only for plates filled from a manager.
        if (player_manager != null) {
            if (player_manager.isUpdateGuild) {
                UpdateName(player_manager, true);
                player_manager.isUpdateGuild = false;
            }
        }
    }
}
