/*
 * One player card in the zhenwu view. Init fills the profession icon, level, VIP digits, jiangpai
 * count, tier icon and combat power from a player manager. It keeps the index and the parent view
 * so that OnClick can report the selection back to that view.
 */
using UnityEngine;

public class Z_LuanDouUI_PlayerInfo : MonoBehaviour {
    /// <summary>
    /// icon
    /// </summary>

    public UISprite icon_sp;

    /// <summary>
    /// 等级
    /// </summary>

    public UILabel lv_label;
    public Transform vip_pos_tran;
    public UISprite vip_01_sp;
    public UISprite vip_02_sp;

    /// <summary>
    /// 降排
    /// </summary>
    public UILabel jiangpai_num_label;

    /// <summary>
    /// 段位
    /// </summary>
    public UISprite zu_icon_sp;

    /// <summary>
    /// 战斗力
    /// </summary>
    public Z_MyRole_ZhanDouli zhandouli;

    /// <summary>
    /// 选择框
    /// </summary>
    public GameObject select_go;
    /// <summary>
    /// -1 表示complete_player_manager
    /// 1..n 表示other_player_manager
    /// </summary>
    public int other_player_index = -1;
    private Z_LuanDouUI_ZhenWu zhenwu;
    public Z_Player_Manager player_manager;
    /*
     * 
     * unity生命周期-初始化
     */
    void Start()
    {
        
       
    }

	/// <summary>
	/// other_player_index follows the convention in the field comment: -1 for the complete player,
	/// or 1..n for others.
	/// </summary>
	public void Init(Z_LuanDouUI_ZhenWu zhenwu, Z_Player_Manager player_manager, int other_player_index) {
        this.other_player_index = other_player_index;
        this.zhenwu = zhenwu;
        this.player_manager = player_manager;

        int profession = player_manager.getPlayeInfo().getProfession();
        // The profession is padded to two digits, so profession 3 gives "icon_03".
        icon_sp.spriteName = "icon_" + profession.ToString("d2");
        lv_label.text = player_manager.getPlayeInfo().getActorlv() + "";

        int vip = player_manager.GetVIPManager().GetVipNum();
        // Two-digit VIP levels use both sprites. For VIP 12, vip_01_sp shows zhandouli_1,
        // vip_02_sp shows zhandouli_2, and the container sits at x=0. For VIP 7 only vip_01_sp is
        // shown, at x=4.
        if (vip >= 10)
        {
            int vip_num1 = vip % 10;
            int vip_num2 = vip / 10;

            vip_01_sp.spriteName = "zhandouli_" + vip_num2;

            vip_02_sp.enabled = true;
            vip_02_sp.spriteName = "zhandouli_" + vip_num1;

            vip_pos_tran.transform.localPosition = new Vector3(0, vip_pos_tran.transform.localPosition.y, vip_pos_tran.transform.localPosition.z);
        }
        else
        {
            vip_02_sp.enabled = false;
            vip_01_sp.spriteName = "zhandouli_" + vip;

            vip_pos_tran.transform.localPosition = new Vector3(4, vip_pos_tran.transform.localPosition.y, vip_pos_tran.transform.localPosition.z);
        }

        int jiangpai_num = player_manager.getPlayeInfo().other_luandou_jiangpai_num;
        jiangpai_num_label.text = jiangpai_num.ToString();

        // The tier from LuandouInfo is padded to two digits, so tier 2 gives "luandou_zu_name02".
        string zu_sn = "luandou_zu_name"+ LuandouInfo.getInstance().getZuByJiangPaiNum(jiangpai_num).ToString("d2");
        zu_icon_sp.spriteName = zu_sn;

        int power = player_manager.getPlayer_fight_battleValue().total_score;
        zhandouli.Init(power.ToString());
        
    }

    public void Select(bool isSelect)
    { 
        if (isSelect)
        {
			select_go.SetActive(true);
		}
		else {
			select_go.SetActive(false);
        }
    }

    void OnClick()
    {
        // Selection is delegated to the zhenwu view, which decides how to highlight cards through
        // Select.
        zhenwu.Select(this);
    }
}
