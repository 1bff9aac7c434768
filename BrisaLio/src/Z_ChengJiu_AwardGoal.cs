/*
 * Shows one achievement reward chest for a category. Init reads the chest's point threshold from a
 * config string and compares it with the player's award points. It then asks the player's
 * achievement manager whether the chest was already claimed and picks the closed or opened sprite.
 * OnClick sends a claim request to the server only when the chest is claimable and not yet
 * claimed; otherwise it shows a tip.
 */
using UnityEngine;

public class Z_ChengJiu_AwardGoal : MonoBehaviour {

    public UISprite icon_sp;
    public UILabel need_awardPoint_label;

    public GameObject Got_eff_go;

    int chengkind;

    int award_goal_index;
    int need_num;
    int gave_type;
    public int baoxiang_index;
    bool isGot;
    bool isCanGet;

    Z_Player_Manager player_manager;

    // Use this for initialization
    void Start()
    {

    }

    public void Init(int m_chengkind, int index, string award_goal_str, int awaed_point, Z_Player_Manager m_player_manager)
    {
        player_manager = m_player_manager;
        this.gameObject.SetActive(true);
        int[] a_str = Z_Tools.SplitStringToIntArray(award_goal_str);
        need_num = a_str[0];
        gave_type = a_str[1];
        // A config string whose first two numbers are both zero marks an empty slot, so the chest
        // stays hidden and nothing else is set up.
        if (need_num == 0 && gave_type == 0)
        {
            this.gameObject.SetActive(false);
            return;
        }
        award_goal_index = index;
        chengkind = m_chengkind;
        Got_eff_go.SetActive(false);
        if (awaed_point >= need_num)
        {
            isCanGet = true;
            Got_eff_go.SetActive(true);
        }
        else
        {
            isCanGet = false;
        }
        isGot = player_manager.getPlayerChengJiuManager().IsGetAwardGoalByKindAndIndex(chengkind, award_goal_index);

        if (isGot)
        {
            // The index is padded to two digits, so baoxiang_index 3 gives
            // "chengjiu_baoxiang03_02".
            icon_sp.spriteName = "chengjiu_baoxiang" + baoxiang_index.ToString("d2") + "_02";
            Got_eff_go.SetActive(false);
        }
        else
        {
            icon_sp.spriteName = "chengjiu_baoxiang" + baoxiang_index.ToString("d2") + "_01";
        }

        need_awardPoint_label.text = need_num.ToString() + Z_Tools.ui_chars_get("chengjiudiankeling");

    }

    void OnClick()
    {
        if (!isGot)
        {
            if (isCanGet)
            {
                // The chest is marked claimed before the reply arrives, so a second click shows
                // the already-claimed tip instead of sending another request.
                isGot = true;
                NetworkManager.getInstants().getChengjiuAwardGoalGoods(chengkind, award_goal_index);
                C_WaiteControl.ShowDialog();

            }
            else
            {

                string str;
                str = Z_Tools.ui_chars_get("chengjiudianshubuzu");
                Z_Tip_Manager.getInstants().StartTipLabel(str,0f,false);
            }
        }
        else
        {

            string str;
            str = Z_Tools.ui_chars_get("yiling");

            Z_Tip_Manager.getInstants().StartTipLabel(str, 0f, false);

        }
    }
}
