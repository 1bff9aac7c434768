/*
 * Fills and handles a confirmation tip for raising a DouShi entry to its next level. Init shows
 * the current and next bonuses and the required item counts and level, colored white or red
 * depending on whether the player meets each one. If any requirement fails, it records that. OKBtn
 * then either sends the upgrade request or shows a tip.
 */
using UnityEngine;
public class Z_Role_ChengHaoTipShengji : MonoBehaviour {

    public UILabel current_add_label;
    public UILabel next_add_label;
    //需要打败斗士的等级
    public UILabel need_pk_lv_num_label;
    //需要斗士数量
    public UILabel need_doushi_num_label;
    //需要斗鱼数量
    public UILabel need_douyu_num_label;

    //是否可以晋级
    private bool isCanOK;

    private Z_Player_Manager player_manager;
    private Z_Player_DouShi doushi;

	// Use this for initialization
	void Start () {
	
	}

    public void Init(Z_Player_DouShi ds, int doushi_num, int douyu_num, int player_pk_lv,Z_Player_Manager player) {

        player_manager = player;
        doushi = ds;
        isCanOK = true;

        int c_jinjie = doushi.lv_index;
        int n_jinjie = c_jinjie +1 ;

        // Each info string is split into integers: [0] an npc id, [1] an index into
        // Const.equipchars_text, [2] the bonus amount. The label shows the text at that index
        // followed by "+amount".
        string c_jinjie_info = doushi.getMainInfo(c_jinjie);
        string n_jinjie_info = doushi.getMainInfo(n_jinjie);

        int[] c_jinjie_infos = Z_Tools.SplitStringToIntArray(c_jinjie_info);
        int c_jinjie_npcid = c_jinjie_infos[0];
        int c_jinjie_equiptype = c_jinjie_infos[1];
        string c_jinjie_equiptype_str = Const.equipchars_text[c_jinjie_equiptype].ToString();
        int c_jinjie_num = c_jinjie_infos[2];

        current_add_label.text = c_jinjie_equiptype_str + "+" + c_jinjie_num;

        int[] n_jinjie_infos = Z_Tools.SplitStringToIntArray(n_jinjie_info);
        int n_jinjie_npcid = n_jinjie_infos[0];
        int n_jinjie_equiptype = n_jinjie_infos[1];
        string n_jinjie_equiptype_str = Const.equipchars_text[n_jinjie_equiptype].ToString();
        int n_jinjie_num = n_jinjie_infos[2];

        next_add_label.text = n_jinjie_equiptype_str + "+" + n_jinjie_num;

        // The requirements come from the next level's data. In each of the two item strings, the
        // second integer is the required count.
        Doushi doushi_json = doushi.GetNextDouShiData();

        int[] need_doushi_nums = Z_Tools.SplitStringToIntArray(doushi_json.getShengjiitem());
        int[] need_douyu_nums = Z_Tools.SplitStringToIntArray(doushi_json.getJinjieitem());

        int need_doushi_num_s = need_doushi_nums[1];
        int need_douyu_num_s = need_douyu_nums[1];
        //数量是否足够
        string need_doushi_num_s_color = "[ffffff]";
        // The colors are NGUI inline tags and "[-]" ends the color. For example, needing 5 while
        // owning 3 gives "[ff0000]5[-]" and blocks the upgrade.
        if (doushi_num >= need_doushi_num_s)
        {
            need_doushi_num_s_color = "[ffffff]";
        }
        else
        {
            need_doushi_num_s_color = "[ff0000]";
            isCanOK = false;
        }
        need_doushi_num_label.text = need_doushi_num_s_color + need_doushi_num_s.ToString() + "[-]";

        string need_douyu_num_s_color = "[ffffff]";
        if (douyu_num >= need_douyu_num_s)
        {
            need_douyu_num_s_color ="[ffffff]";
        }
        else
        {
            need_douyu_num_s_color = "[ff0000]";
            isCanOK = false;
        }
        need_douyu_num_label.text = need_douyu_num_s_color + need_douyu_num_s.ToString() + "[-]";

        int need_lv = doushi_json.getShengjilv();

        int l_lv = player_pk_lv;

        string need_lv_cha_color = "[ffffff]";
        if (l_lv >= need_lv)
        {
            need_lv_cha_color = "[ffffff]";
        }
        else
        {
            need_lv_cha_color = "[ff0000]";
            isCanOK = false;
        }

        need_pk_lv_num_label.text = need_lv_cha_color + need_lv.ToString() + "[-]";
        this.gameObject.SetActive(true);
    }

    public void OKBtn() {

        if (isCanOK)
        {
            // Sends the upgrade for the stored entry, then shows the waiting dialog and hides this
            // tip.
            NetworkManager.getInstants().DoushiShengji(doushi);
            C_WaiteControl.ShowDialog();
            hideBtn();
        }
        else {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tiaojianbuzuwudashengji"), 0, false);
        }
    }

    public void hideBtn() {
        this.gameObject.SetActive(false);
        // Raises a global flag so that the hall's head counts are refreshed.
        Const.update_hall_head_num = true;
    }
}
