/*
 * Shows the player's current doushi in two tips, an activation tip and an upgrade tip, using item
 * counts, arena level and state gathered in UpdateDouShi. DouShiBtn later picks which tip to open
 * from the values cached there, and hide hides both tips' buttons.
 */
using UnityEngine;

public class Z_Role_DoushiManager : MonoBehaviour {

    Z_Player_Manager player_manager;

    public Z_Role_ChengHaoTip jihuo_tip;

    public Z_Role_DoushiShengji shengji_tip;

    bool isOtherInfo;

    int pk_lv;

    public Z_Role_DoushiManager()
    {

    }

	// Use this for initialization
	void Start () {
	
	}

    //更新斗士的显示
    public void UpdateDouShi(Z_Player_Manager player_m, bool m_isOtherInfo)
    {
        isOtherInfo = m_isOtherInfo;

        // When another player's info is shown, nothing is refreshed and the previously cached
        // values stay.
        if (isOtherInfo)
        { }
        else
        {
            player_manager = player_m;
            // The package counts of items 420021 and 420022 feed both tips.
            doushi_num = player_manager.getPlayer_PackageInfo().getItemNum(420021, player_manager);
            douyu_num = player_manager.getPlayer_PackageInfo().getItemNum(420022, player_manager);

            int p_lv = player_manager.getPlayeInfo().getAreanLv();

            Z_Player_DouShiManager ddm = player_manager.getPlayerDoushiManager();

            current_doushi = ddm.GetCurrentDouShi();

            bool manjie = ddm.isManJiManJie();

            // When there is no current doushi and isManJiManJie is true, the entry at index 4 of
            // all_doushi_list is shown instead.
            if (current_doushi == null && manjie)
            {
                current_doushi = ddm.all_doushi_list[4];
            }

            jihuo_tip.Init(current_doushi, doushi_num, douyu_num, p_lv, player_manager,manjie);

            shengji_tip.UpdateShengJiTip(jihuo_tip, current_doushi, doushi_num, douyu_num, player_manager,manjie);
        }
    }

    Z_Player_DouShi current_doushi;

    int doushi_num;
    int douyu_num;


    public void hide()
    {
        jihuo_tip.hideBtn();

        shengji_tip.hideBtn();
    }

    private void DouShiBtn()
    {
        if (isOtherInfo)
        {
            return;
        }

        // Opens the activation tip only for the first doushi while it is still not activated;
        // every other case opens the upgrade tip. It reads current_doushi as cached by the last
        // UpdateDouShi.
        if (current_doushi.index_in_all_doushi == 0
            && current_doushi.state == Z_Player_DouShi.DOUSHI_STATE_NOJIHUO)
        {
            jihuo_tip.show();
        }
        else
        {
            shengji_tip.show();
        }
    }
}
