/*
 * Drives the category tab of an award panel: five top tabs, a row of sub-tag buttons per tab, and
 * a list of award task rows per sub-tag. show locks the tabs beyond the current day and then
 * selects the first tab. SetFenLeiState calls UpdateFenLeiX, which rebuilds the sub-tag buttons
 * and calls SelectFenLeiX to rebuild the award rows. Rows and buttons are pooled as named
 * children, so extra ones are hidden rather than destroyed. Each frame, Update rebuilds the rows
 * when the static flag is set and refreshes the notice dots about once per second.
 */
using UnityEngine;
using System.Collections;

public class Z_JiaNianHua_UIFenLei : MonoBehaviour {
    /// <summary>
    /// Static so other code can request a refresh. Update consumes it once, rebuilding the award
    /// rows without resetting the scroll position.
    /// </summary>
    public static bool isUpdateOpenAward = false;
    public UISprite[] fenlei_bgs;
    public UISprite[] fenlei_states;
    public GameObject[] num_tip_gos;
    /// <summary>
    /// The declaration order matches select_bg_index 0 to 4. The award manager's title index is one
    /// higher.
    /// </summary>
    public enum FENLEI {
		QICHENG,
        JINJIE,
        ZHANLI,
        ZHIBA,
        FENGSHENG
    }
    public FENLEI fenlei_state; 
    public Transform fenleix_table_tran;
    public Transform open_award_table_tran;

    public UIScrollBar scroll_bar;

    Z_JiaNianHua_UIManager ui_manager;
    ArrayList current_fenlei_x_list = new ArrayList();

    int select_bg_index; //0-4
    int open_index; //0-4

    /// <summary>
    /// Overwritten by the first sub-tag that UpdateFenLeiX builds. It keeps its old value if a
    /// category has no sub-tags.
    /// </summary>
    int select_tag_index = 1;
	// Use this for initialization
	void Start () {
	}
	
	public void show (Z_JiaNianHua_UIManager m_ui_manager) {
        ui_manager = m_ui_manager;
        SetOpenFenLei();

        SetFenLeiState(FENLEI.QICHENG);
        gameObject.SetActive(true);
        // A value of 1 makes the next UpdateNumTip pass its threshold at once, so the dots are
        // correct on the first frame.
        update_btn_num_time = 1.0f;
	}

    public void hide () {
        gameObject.SetActive(false);
    }

    public void SetOpenFenLei () {
        // Day 3 gives open_index 2, so tabs 0 to 2 are open. Their state sprites are disabled, and
        // tabs 3 and 4 keep theirs shown.
        open_index = Z_Player_Manager.getInstants().GetOpenAwardManager().getCurrentDay() - 1;
        for (int i = 0; i < fenlei_states.Length; i ++) {
            if (i <= open_index) {
                fenlei_states[i].enabled = false;
            }
            else {
                fenlei_states[i].enabled = true;
            }
        }
    }

    public void SetFenLeiState (FENLEI fl_state) {
        if (fl_state == FENLEI.QICHENG) {
            select_bg_index = 0;
        }
        else if (fl_state == FENLEI.JINJIE) {
            select_bg_index = 1;
        }
        else if (fl_state == FENLEI.ZHANLI) {
            select_bg_index = 2;
        }
        else if (fl_state == FENLEI.ZHIBA) {
            select_bg_index = 3;
        }
        else if (fl_state == FENLEI.FENGSHENG) {
            select_bg_index = 4;
        }

        // A locked tab only shows how many days remain and leaves fenlei_state and the tab visuals
        // unchanged. For example, with open_index 1, choosing ZHANLI (index 2) shows 1 day.
        if (select_bg_index > open_index) {
            int day = select_bg_index - open_index;
            Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("haiyouxxtiankaiqi").Replace ("XX", day.ToString ()), 0f, false);
            return;
        }

        fenlei_state = fl_state;

        // The selected tab gets the second sprite and a larger scale of 208 by 71. All other tabs
        // are reset to 180 by 66.
        for (int i = 0; i < fenlei_bgs.Length; i ++) {
            if (i == select_bg_index) {
                fenlei_bgs[i].spriteName = "jianianhua_lei_btn02";
                fenlei_bgs[i].transform.localScale = new Vector3(208f,71f,1f);
            }
            else {
                fenlei_bgs[i].spriteName = "jianianhua_lei_btn01";
                fenlei_bgs[i].transform.localScale = new Vector3(180f,66f,1f);
            }
        }
        UpdateFenLeiX();
    }

    public void UpdateFenLeiX () {
        // Cleared so that SelectFenLeiX and UpdateNumTip only touch the buttons of the current
        // category.
        current_fenlei_x_list.Clear();
        ArrayList fenlei_x_list = Z_Player_Manager.getInstants().GetOpenAwardManager().GetListByTitle(select_bg_index + 1);


        // All pooled buttons are hidden first. The loop below reactivates only as many as the list
        // needs.
        for (int j = 0; j < fenleix_table_tran.childCount; j ++) {
            fenleix_table_tran.GetChild(j).gameObject.SetActive(false);
        }

        for (int i = 0; i < fenlei_x_list.Count; i ++) {
            // A child named "fenlei_x" plus the index is reused if present. Otherwise a prefab
            // clone is made and takes that name, so later calls find it.
            Transform tran = fenleix_table_tran.FindChild ("fenlei_x" + i);
            if (tran == null) {
                GameObject clone_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/JiaNianHua/fenlei_x")) as GameObject;
                tran = clone_go.transform;
            }
            tran.gameObject.SetActive(true);
            tran.parent = (fenleix_table_tran);
            tran.name = "fenlei_x"+i;
            // Buttons are laid out 123 units apart, so index 2 sits at x 246.
            tran.localPosition = new Vector3(0 + i * 123, 0, 0);
            tran.localScale = Vector3.one;

            int tag_index = (int)fenlei_x_list[i];

            Z_JiaNianHua_UIFenLei_x fenlei_x_ui = (Z_JiaNianHua_UIFenLei_x)tran.GetComponent("Z_JiaNianHua_UIFenLei_x");
            fenlei_x_ui.Init(this,tag_index);

            current_fenlei_x_list.Add(fenlei_x_ui);

            // Changing category always selects its first sub-tag.
            if (i == 0) {
                select_tag_index = tag_index;
            }

        }

        SelectFenLeiX(select_tag_index,true);
    }

    /// <summary>
    /// isScrollv resets the scroll bar to the top. Update passes false so a data refresh keeps the
    /// player's place.
    /// </summary>
    public void SelectFenLeiX (int tag_index, bool isScrollv = true) {
        select_tag_index = tag_index;
        for (int i = 0; i < current_fenlei_x_list.Count; i ++) {
            Z_JiaNianHua_UIFenLei_x fenlei_x = (Z_JiaNianHua_UIFenLei_x)current_fenlei_x_list[i];
            // Each button highlights itself only if its own tag matches.
            fenlei_x.Select(tag_index);
        }


        ArrayList open_award_list = Z_Player_Manager.getInstants().GetOpenAwardManager().GetListByTag(select_tag_index);

        // Hides all pooled rows before reactivating as many as the task list needs, using the same
        // name-based reuse as the sub-tag buttons.
        for (int i = 0; i < open_award_table_tran.childCount; i ++) {
            open_award_table_tran.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < open_award_list.Count; i ++) {
            Transform tran = open_award_table_tran.FindChild ("open_award" + i);
            if (tran == null) {
                GameObject clone_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/JiaNianHua/open_award")) as GameObject;
                tran = clone_go.transform;
            }
            tran.gameObject.SetActive(true);
            tran.parent = (open_award_table_tran);
            tran.name = "open_award"+i;
            // Rows stack downward 110 units apart: row 3 sits at y -330.
            tran.localPosition = new Vector3(0, i * -110, 0);
            tran.localScale = Vector3.one;

            serverOpenAwardTask open_award = (serverOpenAwardTask)open_award_list[i];

            Z_JiaNianHua_UIOpenAward open_award_ui = (Z_JiaNianHua_UIOpenAward)tran.GetComponent("Z_JiaNianHua_UIOpenAward");
            // The index is passed so the row can number its description from 1.
            open_award_ui.Init(this,open_award, i);

        }

        if (isScrollv) {
            scroll_bar.scrollValue = 0;
        }

    }


	// Update is called once per frame
	void Update () {
        if (isUpdateOpenAward) {
            SelectFenLeiX (select_tag_index,false);
            isUpdateOpenAward = false;
        }

        UpdateNumTip();
	}
    public float update_btn_num_time;
    public void UpdateNumTip () {
        // Accumulates frame time. The work below runs only once the total passes one second, then
        // resets it to zero.
        update_btn_num_time += Time.deltaTime;
        if (update_btn_num_time > 1.0f) {
            for (int i = 0; i < num_tip_gos.Length; i ++) {
                // Dot i uses title index i + 1, the same mapping as GetListByTitle(select_bg_index
                // + 1).
                int title_index = i + 1;
                int total_num = Z_Player_Manager.getInstants().GetOpenAwardManager().getTotalCompleteNumByTitle(title_index);
                if (total_num > 0) {
                    // A tab's dot shows only if it has completed tasks and it is already open.
                    if (i <= open_index) {
                        num_tip_gos[i].SetActive(true);
                    }
                    else {
                        num_tip_gos[i].SetActive(false);
                    }
                }
                else {
                    num_tip_gos[i].SetActive(false);
                }
            }


            for (int i = 0; i < current_fenlei_x_list.Count; i ++) {
                Z_JiaNianHua_UIFenLei_x fenlei_x = (Z_JiaNianHua_UIFenLei_x)current_fenlei_x_list[i];
                // Each sub-tag button refreshes its own dot and progress count on the same
                // one-second cadence.
                fenlei_x.UpdateNumTip();
            }

            update_btn_num_time = 0;
        }

    }

    public void QiChengBtn () {
       SetFenLeiState(FENLEI.QICHENG);
    }

    public void JinJieBtn () {
        SetFenLeiState(FENLEI.JINJIE);
    }

    public void ZhanLiBtn () {
        SetFenLeiState(FENLEI.ZHANLI);
    }


    public void ZhiBaBtn () {
        SetFenLeiState(FENLEI.ZHIBA);
    }

    public void FengShengBtn () {
        SetFenLeiState(FENLEI.FENGSHENG);
    }

    public void ZhuiZhongBtn () {
        ui_manager.ShowZhuiZhong();
    }
}
