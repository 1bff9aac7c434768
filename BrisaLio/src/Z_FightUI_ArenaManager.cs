/*
 * Arena fight HUD: a countdown timer built from digit sprites, a left panel, a main right panel
 * and extra right-side panels in right_others. UpdateTime takes remaining seconds, UpdateLeftHp
 * one player manager, and UpdateOtherPlayersHP a list for the right side. Each side sets its icon,
 * arena tier and score bar only on its first call, detected by an empty icon name. Every call then
 * refreshes HP, SP, name, state icons and the result banner.
 */
using UnityEngine;
using System.Collections;

public class Z_FightUI_ArenaManager : MonoBehaviour {

    public UISprite right_icon_sp;
    public UISprite right_hp_sp;
    public UISprite right_sp_sp;
    public UILabel right_name;
    public UILabel right_hp_label;
    public UILabel right_sp_label;
    public UILabel right_lvnum_label;
    public UISprite right_lvwz;
    public UISprite right_exp;
    public UISprite right_lv_num;

    public Z_FightUI_State right_state;

    public Z_FightUI_AreanResult right_result;


    public UISprite left_icon_sp;
    public UISprite left_hp_sp;
    public UISprite left_sp_sp;
    public UILabel left_name;
    public UILabel left_hp_label;
    public UILabel left_sp_label;
    public UILabel left_lvnum_label;
    public UISprite left_lvwz;
    public UISprite left_exp;
    public UISprite left_lv_num;

    public Z_FightUI_State left_state;

    public Z_FightUI_AreanResult left_result;

    public GameObject Time_go;
    public UILabel time_label;
    public UISprite time_num01;
    public UISprite time_num02;
    public UISprite time_num03;
    public UISprite time_num04;
    public UISprite time_num05;
    public UISprite time_num06;

    public UISprite time_dian01;
    public UISprite time_dian02;

    public UISprite time_out_sp;

    /// <summary>
    /// Text of the "ji" entry appended after the level; fetched on first use and shared by both
    /// sides.
    /// </summary>
    string ji_str;



    /// <summary>
    /// Stays empty until that side's first update, so it also marks whether the one-time setup has
    /// run.
    /// </summary>
    string left_icon_name = string.Empty;

    string right_icon_name = string.Empty;

    public Z_FightUI_ArenaRightOther[] right_others;
	// Use this for initialization
	void Start () {
        // Shows the full PK time before any update arrives.
        UpdateTime(Const.PK_TOTAL_TIME);
	}

    public void UpdateTime(float time_s) {
        // Values at or below 0.1 count as zero, which shows the time-out sprite instead of digits.
        if (time_s <= 0.1f)
        {
            time_s = 0f;
        }

        // Above a minute the timer shows MM:SS. For 125.7, truncation gives 125, so minutes are 2
        // and seconds 5, drawn as 0,2 and 0,5 with both separators on.
        if (time_s > 60f)
        {
            Time_go.SetActive(true);

            time_out_sp.enabled = false;

            // The cast applies to time_s before the division, so both parts use integer
            // arithmetic.
            int time_add = (int)time_s / 60;
            int time_more = (int)time_s % 60;

            string str_add01 = time_add.ToString("d2");
            string str_add02 = time_more.ToString("d2");

            time_num01.spriteName = "forge_" + str_add01.Substring(0, 1);
            time_num02.spriteName = "forge_" + str_add01.Substring(1, 1);

            time_num03.spriteName = "forge_" + str_add02.Substring(0, 1);
            time_num04.spriteName = "forge_" + str_add02.Substring(1, 1);

            time_dian01.enabled = true;
            time_dian02.enabled = true;

            time_num03.enabled = true;
            time_num04.enabled = true;

            time_num05.enabled = false;
            time_num06.enabled = false;

        }
        else if(time_s > 0)
        {
            Time_go.SetActive(true);

            time_out_sp.enabled = false;

            // Under a minute the timer shows SS.hh. For 7.456, "f2" gives "7.46", padded to
            // "07.46". Characters 0-1 are seconds, 2 is the point and 3-4 are hundredths, shown in
            // sprites 1, 2, 5 and 6.
            string str_add03 = time_s.ToString("f2");
            if (time_s < 10)
            {
                str_add03 = "0" + time_s.ToString("f2");
            }

            time_num01.spriteName = "forge_" + str_add03.Substring(0, 1);
            time_num02.spriteName = "forge_" + str_add03.Substring(1, 1);

            time_num05.spriteName = "forge_" + str_add03.Substring(3, 1);
            time_num06.spriteName = "forge_" + str_add03.Substring(4, 1);

            time_dian01.enabled = false;
            time_dian02.enabled = true;

            time_num03.enabled = false;
            time_num04.enabled = false;

            time_num05.enabled = true;
            time_num06.enabled = true;
        }
        else {
            Time_go.SetActive(false);
            time_out_sp.enabled = true;
        }


        // The raw seconds also go to time_label.
        time_label.text = time_s.ToString();
    }

    float current_left_hp;
    float current_left_lv;
    public void UpdateLeftHp(Z_Player_Manager player_manager) {
        // One-time setup for the left panel: profession icon, arena tier and score bar.
        if (left_icon_name.Equals(string.Empty))
        {
            // The profession number is padded to two digits, so 3 gives icon_03.
            left_icon_name = "icon_" + player_manager.getPlayeInfo().getProfession().ToString("d2");
            left_icon_sp.spriteName = left_icon_name;

            int lv = player_manager.getPlayeInfo().getAreanLv();

            int lv_str = 1;
            string lv_wz = "pk_lv_1_0";
            // Five levels per tier: 1-5 is tier 1, 6-10 tier 2, up to 26-30 tier 6; levels 31 and
            // above keep the tier 1 defaults set above.
            if (lv < 6)
            {
                lv_str = 1;
                lv_wz = "pk_lv_1_0";
            }
            else if (lv < 11)
            {
                lv_str = 2;
                lv_wz = "pk_lv_2_0";
            }
            else if (lv < 16)
            {
                lv_str = 3;
                lv_wz = "pk_lv_3_0";
            }
            else if (lv < 21)
            {
                lv_str = 4;
                lv_wz = "pk_lv_4_0";
            }
            else if (lv < 26)
            {
                lv_str = 5;
                lv_wz = "pk_lv_5_0";
            }
            else if (lv < 31)
            {
                lv_str = 6;
                lv_wz = "pk_lv_6_0";
            }

            left_lvwz.spriteName = "arena_lv_0" + lv_str;
            // Position inside the tier, from 1 to 5. Level 7 gives 2 and sprite pk_lv_2_02; level
            // 10 gives 0, which maps to 5, so pk_lv_2_05.
            int lv_num = lv % 5;
            if (lv_num == 0)
            {
                lv_num = 5;
            }

            left_lv_num.spriteName = lv_wz + lv_num;
            left_exp.fillAmount = Arena_Data_Control.getInstance().GetScoral(player_manager.getPlayer_ArenaInfo().GetArenaPoint());
        }



        // Adding 0.5 before the int cast rounds non-negative values to the nearest whole number,
        // so 99.6 becomes 100.
        int max_hp = (int)(player_manager.GetMaxHp() + 0.5f);
        int max_sp = (int)(player_manager.GetMaxSp() + 0.5f);

        int current_hp = (int)(player_manager.GetCurrentHp() + 0.5f);
        // Negative HP or SP is clamped to 0, so bars and labels never go below empty.
        if (current_hp <= 0)
        {
            current_hp = 0;
        }

        int  current_sp = (int)(player_manager.GetCurrentSp() + 0.5f);
        if (current_sp <= 0) {
            current_sp = 0;
        }

        // This is float division, so a zero maximum yields NaN or infinity rather than an
        // exception.
        left_hp_sp.fillAmount = (float)current_hp / (float)max_hp;


        left_sp_sp.fillAmount = (float)(current_sp) / (float)max_sp;

        current_left_lv = player_manager.getPlayeInfo().getActorlv();

        left_hp_label.text = current_hp + "/" + max_hp;
        left_sp_label.text = current_sp + "/" + max_sp;
        if (ji_str == null)
        {
            ji_str = Z_Tools.ui_chars_get("ji");
        }
        left_name.text = player_manager.getPlayeInfo().getName(true) + "   " + current_left_lv + ji_str;

        // State icons redraw only when the player manager flags a change, and this method clears
        // that flag after redrawing.
        if (player_manager.isUpdateMyStateIcon)
        {
            left_state.SetMyStete(player_manager.getTempInfoList(), false);
            player_manager.isUpdateMyStateIcon = false;
        }

        // Called on every update; StartResult itself shows the banner only once.
        left_result.StartResult(player_manager.actor_control.pk_state);

    }

    float current_right_lv;
    public void UpdateRightHp(Z_Player_Manager player_manager) {
        if (right_icon_name.Equals(string.Empty))
        {
            right_icon_name = "icon_" + player_manager.getPlayeInfo().getProfession().ToString("d2");
            right_icon_sp.spriteName = right_icon_name;
            // Only the right side recomputes battle value, and only during its one-time setup.
            player_manager.getPlayer_fight_battleValue().CalculateBattleValue(player_manager, 0, null);

            int lv = player_manager.getPlayeInfo().getAreanLv();

            int lv_str = 1;
            string lv_wz = "pk_lv_1_0";
            if (lv < 6)
            {
                lv_str = 1;
                lv_wz = "pk_lv_1_0";
            }
            else if (lv < 11)
            {
                lv_str = 2;
                lv_wz = "pk_lv_2_0";
            }
            else if (lv < 16)
            {
                lv_str = 3;
                lv_wz = "pk_lv_3_0";
            }
            else if (lv < 21)
            {
                lv_str = 4;
                lv_wz = "pk_lv_4_0";
            }
            else if (lv < 26)
            {
                lv_str = 5;
                lv_wz = "pk_lv_5_0";
            }
            else if (lv < 31)
            {
                lv_str = 6;
                lv_wz = "pk_lv_6_0";
            }



            right_lvwz.spriteName = "arena_lv_0" + lv_str;
            int lv_num = lv % 5;
            if (lv_num == 0)
            {
                lv_num = 5;
            }
            right_lv_num.spriteName = lv_wz + lv_num;
            right_exp.fillAmount = Arena_Data_Control.getInstance().GetScoral(player_manager.getPlayer_ArenaInfo().GetArenaPoint());
        }


        int max_hp = (int)(player_manager.GetMaxHp() + 0.5f);
        int max_sp = (int)(player_manager.GetMaxSp() + 0.5f);

        int current_hp = (int)(player_manager.GetCurrentHp() + 0.5f);
        if (current_hp <= 0)
        {
            current_hp = 0;
        }

        int current_sp = (int)(player_manager.GetCurrentSp() + 0.5f);
        if (current_sp <= 0)
        {
            current_sp = 0;
        }

        right_hp_sp.fillAmount = (float)current_hp / (float)max_hp;
        right_sp_sp.fillAmount = (float)(current_sp) / (float)max_sp;

        current_right_lv = player_manager.getPlayeInfo().getActorlv();

        right_hp_label.text = current_hp + "/" + max_hp;
        right_sp_label.text = current_sp + "/" + max_sp;
        if (ji_str == null)
        {
            ji_str = Z_Tools.ui_chars_get("ji");
        }
        right_name.text = player_manager.getPlayeInfo().getName(true) + "   " + current_right_lv + ji_str;


        if (player_manager.isUpdateMyStateIcon)
        {
            right_state.SetMyStete(player_manager.getTempInfoList(), false);
            player_manager.isUpdateMyStateIcon = false;
        }

        right_result.StartResult(player_manager.actor_control.pk_state);
    }

    /// <summary>
    /// The first entry drives the main right panel, and each later entry i goes to right_others[i -
    /// 1]. right_others therefore needs at least Count - 1 elements, and every entry must be a
    /// Z_Player_Manager.
    /// </summary>
    public void UpdateOtherPlayersHP(ArrayList players) {
        if (players.Count > 0) {
            UpdateRightHp((Z_Player_Manager)players[0]);
            for (int i = 1; i < players.Count; i++)
            {
                Z_Player_Manager player_manager = (Z_Player_Manager)players[i];
                right_others[i - 1].UpdatePlayer(player_manager);
            }
        }
    }
}
